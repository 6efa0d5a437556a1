/*
 * Small component enums; SortingOrder puts Descending at 0, so an unset SortingOrder means
 * descending.
 */
namespace Cubicreator.UIs.UIComponents
{
    public enum SizeMode
    {
        Absolute = 0,
        Percent
    }

    public enum SortingOrder
    {
        Descending = 0,
        Ascending
    }

    public enum ThemeType
    {
        Default = 0,
        Dark,
        White
    }
}
