/*
 * Combo box that draws an optional square image before each entry's text, with ComboBoxItem as the
 * entry type carrying both. OnMeasureItem gives every row the control's ItemHeight, and OnDrawItem
 * paints the image and then the text into that row. Entries of any other type are drawn as their
 * ToString text alone.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Combo box entry: the text shown (Value) and the image drawn before it.
    /// </summary>
    public class ComboBoxItem
    {
        public ComboBoxItem(string strValue, Image oImage)
        {
            Value = strValue;
            Image = oImage;
        }

        public string Value { get; set; }
        public Image Image { get; set; }

        public override string ToString()
        {
            // Both the combo and OnDrawItem use ToString for an entry's text, so Value is what
            // appears.
            return Value;
        }
    }

    /// <summary>
    /// Owner-drawn combo box whose ComboBoxItem entries show their image left of the text.
    /// </summary>
    public class HyImagedComboBox : ComboBox
    {
        public HyImagedComboBox()
        {
            // The variable mode makes the control call OnMeasureItem for each item.
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when there is no item to draw, such as an empty selection; then only the
            // background and focus are painted.
            if (e.Index >= 0)
            {
                object oItem = Items[e.Index];
                ComboBoxItem oImageItem = oItem as ComboBoxItem;
                int nTextLeft = e.Bounds.Left;
                if (oImageItem != null && oImageItem.Image != null)
                {
                    // The image is a square as tall as the row; a 16 px row gives a 16×16 image,
                    // and the text starts 18 px further right.
                    int nSize = e.Bounds.Height;
                    e.Graphics.DrawImage(oImageItem.Image, e.Bounds.Left, e.Bounds.Top, nSize, nSize);
                    nTextLeft += nSize + 2;
                }
                using (SolidBrush oBrush = new SolidBrush(e.ForeColor))
                using (StringFormat oFormat = new StringFormat())
                {
                    oFormat.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(oItem.ToString(), e.Font, oBrush, new RectangleF(nTextLeft, e.Bounds.Top, e.Bounds.Right - nTextLeft, e.Bounds.Height), oFormat);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = ItemHeight;
            base.OnMeasureItem(e);
        }
    }
}
