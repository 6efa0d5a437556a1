/*
 * Lists stage outline shapes; rectangle is 0 and therefore the default.
 */
namespace Cubicreator.UICore
{
    public enum HyStageType
    {
        HY_STAGE_TYPE_RECTANGLE = 0,
        HY_STAGE_TYPE_HEXAGON,
        HY_STAGE_TYPE_OCTAGON,
        HY_STAGE_TYPE_CIRCLE
    }   // enum HyStageType
}
