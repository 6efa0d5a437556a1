/*
 * Holds one image child per UI state under fixed ids and shows only the child that matches the
 * current state. LoadIcon creates or reloads the child for a state and takes the icon's size from
 * the image loaded last, and UpdateState then toggles visibility. The alignment setters push the
 * value down to every image child present at the time.
 */
namespace Cubicreator.Engine3D.Model3D
{
    public class Hy3DIcon : Hy3DUI
    {
        const string ID_MOUSEOVER_ICON = "icon_mouseover";
        const string ID_HIGHLIGHT_ICON = "icon_highlight";
        const string ID_NORMAL_ICON = "icon_normal";
        const string ID_ACTIVE_ICON = "icon_active";

        /// <summary>
        /// Starts as a flat, world-sized icon with billboard, fixed size and own plane all off.
        /// </summary>
        public Hy3DIcon(object context, string name = "3d_icon") : base(context, name)
        {
            UseBillboard = false;
            UseFixedSize = false;
            UseOwnPlane = false;
        }

        /// <summary>
        /// HIGHLIGHT, MOUSEOVER and ENABLE map to their own ids; every other state, NORMAL
        /// included, falls back to the normal icon.
        /// </summary>
        private string GetIconId(UIState state)
        {
            string iconId = ID_NORMAL_ICON;

            switch (state)
            {
                case UIState.HIGHLIGHT:
                    iconId = ID_HIGHLIGHT_ICON;
                    break;

                case UIState.MOUSEOVER:
                    iconId = ID_MOUSEOVER_ICON;
                    break;

                case UIState.ENABLE:
                    iconId = ID_ACTIVE_ICON;
                    break;
            }

            return iconId;
        }

        private Hy3DImage GetIcon(UIState state)
        {
            string iconId = GetIconId(state);
            return (Hy3DImage)GetChild(iconId);
        }

        protected override void UpdateState()
        {
            Hy3DImage icon = null;

            // Only visible the connected icon needed(by state)
            icon = GetIcon(UIState.NORMAL);
            if (icon != null)
            {
                // Compares ids rather than states, so the normal image also shows for any state
                // that has no image id of its own.
                icon.Visible = (GetIconId(State) == ID_NORMAL_ICON);
            }

            icon = GetIcon(UIState.HIGHLIGHT);
            if (icon != null)
            {
                icon.Visible = (State == UIState.HIGHLIGHT);
            }

            icon = GetIcon(UIState.ENABLE);
            if (icon != null)
            {
                icon.Visible = (State == UIState.ENABLE);
            }

            icon = GetIcon(UIState.MOUSEOVER);
            if (icon != null)
            {
                icon.Visible = (State == UIState.MOUSEOVER);
            }
        }

        /// <summary>
        /// Reuses the state's image if it exists, so loading again for the same state replaces its
        /// picture; mWidth and mHeight follow whichever image was loaded last.
        /// </summary>
        public void LoadIcon(string file, UIState state = UIState.NORMAL)
        {
            Hy3DImage icon = GetIcon(state);
            if (icon == null)
            {
                icon = new Hy3DImage(Context, GetIconId(state));
                icon.DeliverEventToParent = true;
                AddChild(icon);
            }
            icon.LoadImage(file);
            mWidth = icon.Width;
            mHeight = icon.Height;
        }

        /// <summary>
        /// Only images already added get the alignment; nothing is stored here, so images loaded
        /// later keep their own alignment.
        /// </summary>
        public override ALIGN MeshVerticalAlign
        {
            set
            {
                for (int i = 0; i < ChildCount; i++)
                {
                    Hy3DNode node = GetChildByIndex(i);
                    if (node is Hy3DImage)
                    {
                        ((Hy3DImage)node).MeshVerticalAlign = value;
                    }
                }
            }
        }

        public override ALIGN MeshHorizontalAlign
        {
            set
            {
                for (int i = 0; i < ChildCount; i++)
                {
                    Hy3DNode node = GetChildByIndex(i);
                    if (node is Hy3DImage)
                    {
                        ((Hy3DImage)node).MeshHorizontalAlign = value;
                    }
                }
            }
        }
    }
}
