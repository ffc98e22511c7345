/*
 * Declares an empty internal class with only a parameterless constructor.
 */
namespace Common
{
    internal class Util
    {
        public Util()
        {
        }
    }
}
