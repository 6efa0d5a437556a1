/*
 * Names product models; its single member has value 0, the default.
 */
namespace Cubicreator.UICore
{
    public enum VelvovikProduct
    {
        _3DP_110F,
    }   // enum VelvovikProduct
}
