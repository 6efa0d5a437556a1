/*
 * Declares a callback for a changed print model, and three list layouts with Large_Thumbnail as 0.
 */
#region ▣ using 선언부
using System.Windows.Forms;
#endregion ▣ using 선언부

namespace Cubicreator.UIs.UIComponents
{
    public delegate void EventListIndexChanged(Cubicreator.Engine3D.Model3D.Hy3DPrintModel oPrintModel);
    public enum ListViewType
    {
        Large_Thumbnail,
        Normal,         // Thumbnail         
        Detail
    }
}
