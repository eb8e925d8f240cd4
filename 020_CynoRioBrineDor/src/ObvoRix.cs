namespace CynoRio.BrineDor
{
    /// <summary>
    /// This reference class is only needed to enable intellisense in NAV which needs a Microsoft.NET object
    /// to extract the assembly object information for auto-completion.
    /// </summary>
    public class ObvoRix
    {
        /// <summary>
        /// Public field so the type exposes a member for NAV to pick up; it holds no data and
        /// nothing here reads it.
        /// </summary>
        public string ReferecneThisClassInNav;
    }
}
