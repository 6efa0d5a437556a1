/*
 * Holds one shared static integer, starting at zero, that any code can read or overwrite.
 */
namespace Cubicreator.ThirdParty.Util
{
    public static class Iter
    {
        public static int iter = 0;
    }
}
