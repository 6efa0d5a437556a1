/*
 * Adds per-row state to a WinForms tree node: visibility, selection and lock flags, a hover flag
 * for each of those three buttons, and the rectangles where the buttons were last drawn. The
 * constructor sets the text and both image indices.
 */
namespace Cubicreator.UIs.UIComponents
{
    using System.Drawing;
    using System.Windows.Forms;

    public class HyTreeNode : TreeNode
    {
        public bool Visible { get; set; }
        public bool Selected { get; set; }
        public bool Locked { get; set; }

        public bool MouseOnVisible { get; set;}
        public bool MouseOnSelected { get; set; }
        public bool MouseOnLocked { get; set; }

        public Rectangle VisibleRectangle { get; set; }
        public Rectangle SelectionRectangle { get; set; }
        public Rectangle LockRectangle { get; set; }

        public HyTreeNode(string text, int imageIndex, int selectedImageIndex)
        {
            this.Text = text;
            this.ImageIndex = imageIndex;
            this.SelectedImageIndex = selectedImageIndex;
        }
    }
}
