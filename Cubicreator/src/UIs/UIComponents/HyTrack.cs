/*
 * Callback type for track-value changes, given sender plus previous and current values.
 */
namespace Cubicreator.UIs.UIComponents
{
    public delegate void TrackValueChanged(object sender, int nPrevValue, int nCurrentValue);
}
