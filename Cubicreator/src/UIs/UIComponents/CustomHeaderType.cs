/*
 * Header kinds for a list: Default (0) or Sortable.
 */
#region ▣ using 선언부
using System.Windows.Forms;
#endregion ▣ using 선언부

namespace Cubicreator.UIs.UIComponents
{
    public enum CustomHeaderType
    { 
        Default, 
        Sortable
    }
}
