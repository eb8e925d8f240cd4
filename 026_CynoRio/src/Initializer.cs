namespace CynoRio
{
    #region Requires


    #endregion

    /// <summary>
    /// Has no members; constructing it does nothing.
    /// </summary>
    public class Initializer
    {
        public Initializer()
        {
        }
    }
}
