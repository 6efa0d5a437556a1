/*
 * Callback type reporting a time-step change with its previous and current steps.
 */
using System.Windows.Forms;
using Cubicreator.UIs;

namespace Cubicreator.UIs.UIComponents
{
    public delegate void TimeScaleChanged(int prevTimeStep, int currentTimeStep);
}
