/*
 * Declares an empty public class whose constructor does nothing.
 */
namespace CynoRio
{
    public class Initializer
    {
        public Initializer()
        {
        }
    }
}
