/*
 * Declares callback types for layer-data edits, which receive the bounds by reference, and for
 * named property changes.
 */
using System.Windows.Forms;
using System.Drawing;

using Cubicreator.UIs;

namespace Cubicreator.UICore
{
    public delegate void OnLayerDataChanged(object sendr, ref RectangleF oBounds, HyLayerControlData oData);
    public delegate void OnPropertyChanged(object sender, string strProperty);
}
