/*
 * A small pickable sphere that marks one support point; it registers itself on its face data and
 * sets its color on every paint, blue when focused and white otherwise.
 */
using System.Drawing;
namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DSupportControlPoint : Hy3DSphere
    {
        /// <summary>
        /// Named "ControlPoint_Ghost" when created without data, and in that case no back-link is
        /// set.
        /// </summary>
        public Hy3DSupportControlPoint(object context, HySupportFaceData oSupportData)
            : base(context, "ControlPoint_" + ((oSupportData == null) ? "Ghost" : oSupportData.ToString()), 0.5f, 15)
        {
            SupportData = oSupportData;
            if(SupportData != null)
                SupportData.ControlPoint = this;
            Focused = false;
            Selected = false;
            Mesh.ReceiveLight = true;
            Pickable = true;
        }

        public HySupportFaceData SupportData { get; private set; }

        public bool Focused { get; set; }

        public override void Paint(bool pickingMode)
        {
            if (Focused)
            {
                Mesh.SetColor(Color.Blue);
            }
            else
            {
                Mesh.SetColor(Color.White);
            }
            base.Paint(pickingMode);
        }
    }
}
