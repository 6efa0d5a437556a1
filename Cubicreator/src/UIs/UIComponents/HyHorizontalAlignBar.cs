/*
 * Callback type for scroll changes, given sender plus previous and current values.
 */
using System.Windows.Forms;
using Cubicreator.UIs;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs.UIComponents
{
    public delegate void ScrollValueChanged(object sender, int nPrevValue, int nCurrentValue);

}
