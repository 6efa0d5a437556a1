/*
 * Base for collapsible property panels: a title bar with an expander icon sits above the content,
 * and Height switches between a 26-pixel collapsed strip and a taller expanded size. Clicking the
 * icon is passed on only to subclasses that implement IHyProperty. SetPropertyState, SetHeight and
 * SetPropertyVisible change the height, the icon and membership in a parent panel. OnResize then
 * snaps any height that isn't collapsed to a fixed value chosen by the subclass type, with the
 * preview height also depending on the SupportExpended and SliceInformationExpended flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;
using Cubicreator.UIs;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UIs.UIComponents {
    public partial class HyBaseProperty : UserControl {
        /// <summary>
        /// Height of the collapsed control, the title strip only; every height test below compares
        /// against it.
        /// </summary>
        private static int MIN_HEIGHT = 26;
        private bool m_ControlState = true;
        /// <summary>
        /// Content height recorded at collapse time so SetPropertyState can restore it; it stays 0
        /// until the first collapse.
        /// </summary>
        private int m_MaxHeight;
        protected HyFrmModelList m_FrmModelList;

        private bool m_bSupportExpended;
        private bool m_bSliceInformationExpended;

        private bool m_bPreviewPropertyResizeNeeded;
        private int m_nPreviewPropertyResizeValue;

        public enum HyModelEditType {
            CMD_NONE,
            CMD_POSITION_X,
            CMD_POSITION_Y,
            CMD_POSITION_Z,
            CMD_ROTATE_X,
            CMD_ROTATE_Y,
            CMD_ROTATE_Z,
            CMD_SCALE_X,
            CMD_SCALE_Y,
            CMD_SCALE_Z,
            CMD_SIZE_X,
            CMD_SIZE_Y,
            CMD_SIZE_Z
        }
        public HyBaseProperty() {
            InitializeComponent();
        }

        public bool ControlState {
            get { return m_ControlState; }
        }

        public int PreviewPropertyResizeValue
        {
            get { return m_nPreviewPropertyResizeValue; }
            set { m_nPreviewPropertyResizeValue = value; }
        }

        public bool PreviewPropertyResizeNeeded
        {
            get { return m_bPreviewPropertyResizeNeeded; }
            set { m_bPreviewPropertyResizeNeeded = value; }
        }

        public bool SupportExpended
        {
            get { return m_bSupportExpended; }
            set { m_bSupportExpended = value; }
        }

        public bool SliceInformationExpended
        {
            get { return m_bSliceInformationExpended; }
            set { m_bSliceInformationExpended = value; }
        }

        public string Title {
            get { return m_Title.Text; }
            set { m_Title.Text = value; }
        }

        public void SetModelListView(HyFrmModelList oParent) {
            m_FrmModelList = oParent;
        }

        /// <summary>
        /// Collapsing records oContent's current height and then shrinks the control to MIN_HEIGHT;
        /// expanding adds that stored height back. Example: content of 200 collapses to 26 and
        /// expands to 226. Expanding before any collapse gives only 26, because the stored height
        /// is still 0.
        /// </summary>
        public void SetPropertyState(Control oContent, bool bState) {
            m_ControlState = bState;
            if (!bState) {
                m_MaxHeight = oContent.Height;
            }

            if (bState) {
                // For the four subclasses tested in OnResize, the Resize event then replaces this
                // sum with their fixed height.
                this.Height = MIN_HEIGHT + m_MaxHeight;
                m_ExpenderImage.Image = Cubicreator.Properties.Resources.model_list_shrinkdown;
            }
            else {
                this.Height = MIN_HEIGHT;
                m_ExpenderImage.Image = Cubicreator.Properties.Resources.model_list_spreadout;
            }
        }
        /// <summary>
        /// The icon follows the resulting height: anything above MIN_HEIGHT shows the expanded
        /// icon.
        /// </summary>
        public void SetHeight(int nHeight) {
            this.Height = nHeight;
            if (this.Height > MIN_HEIGHT) {
                m_ExpenderImage.Image = Cubicreator.Properties.Resources.model_list_shrinkdown;
            }
            else {
                m_ExpenderImage.Image = Cubicreator.Properties.Resources.model_list_spreadout;
            }
        }

        /// <summary>
        /// The Contains checks stop the control from being added twice or removed when absent, so
        /// repeating a call with the same state changes only the icon.
        /// </summary>
        public void SetPropertyVisible(Panel oParent, bool bState) {
            if (bState) {
                m_ExpenderImage.Image = Cubicreator.Properties.Resources.model_list_shrinkdown;
                if (!oParent.Controls.Contains(this))
                {
                    oParent.Controls.Add(this);
                }
            }
            else {
                m_ExpenderImage.Image = Cubicreator.Properties.Resources.model_list_spreadout;
                if (oParent.Controls.Contains(this))
                {
                    oParent.Controls.Remove(this);
                }
            }
        }

        /// <summary>
        /// Rounds to two decimals through the "00.00" format: 3.14159 becomes "03.14" and then
        /// 3.14, which is stored in both Value and Tag. If the parse fails, the control keeps its
        /// old value. A result outside the control's Minimum..Maximum makes the Value setter throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected void UpdateNumbericComponent(NumericUpDown oComponent, double fValue) {
            decimal decimalValue = 0;
            if (HyConvert.TryParse(fValue.ToString("00.00"), out decimalValue))
            {
                oComponent.Value = decimalValue;
                oComponent.Tag = decimalValue;
            }
        }
        #region Event Handler

        private void OnExtendClick(object sender, EventArgs e) {
            // Only subclasses implementing IHyProperty react to the expander; for any other
            // control the click does nothing.
            if (this is IHyProperty) {
                (this as IHyProperty).OnExtendableClicked();
            }
        }

        private void OnMouseEnter(object sender, EventArgs e) {
            m_ExpenderImage.BackColor = Color.Gray;
        }

        private void OnMouseLeave(object sender, EventArgs e) {
            // Restores the same theme colour that OnLoad gives the control's background.
            m_ExpenderImage.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
        }

        private void OnLoad(object sender, EventArgs e) {
            // The control starts out expanded, showing the collapse icon, whatever
            // SetPropertyState calls were made before Load.
            m_ControlState = true;
            m_ExpenderImage.Image = Cubicreator.Properties.Resources.model_list_shrinkdown;
            this.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
        }
        /// <summary>
        /// Assigning Height here raises Resize again, but the second pass sets the same height,
        /// which changes nothing and raises no further event.
        /// </summary>
        private void OnResize(object sender, EventArgs e) {
            HyBaseProperty oProperty = (HyBaseProperty)sender;
            int nHeight = oProperty.Height;

            // Any height other than MIN_HEIGHT counts as expanded and is forced to the subclass's
            // fixed height, while a collapsed control stays at 26.
            if (sender is HyTransformProperty) {
                if (nHeight != MIN_HEIGHT) {
                    oProperty.Height = 285;
                }
            }
            else if (sender is HySupportProperty) {
                if (nHeight != MIN_HEIGHT) {
                    oProperty.Height = 245;
                }
            }
            else if (sender is HyPreviewProperty) {
                if (nHeight != MIN_HEIGHT) {
                    // The preview height follows the two expansion flags: neither set gives 400,
                    // support only 500, slice information only 610, and both 710.
                    int nH = 800;
                    if (!m_bSupportExpended && !m_bSliceInformationExpended)
                        nH = 400;
                    else if (m_bSupportExpended && !m_bSliceInformationExpended)
                        nH = 500;
                    else if (!m_bSupportExpended && m_bSliceInformationExpended)
                        nH = 610;
                    else if (m_bSupportExpended && m_bSliceInformationExpended)
                        nH = 710;

                    oProperty.Height = nH;
                }
            }
            else if (sender is HyListProperty) {
                if (nHeight != MIN_HEIGHT) {
                    oProperty.Height = 190;
                }
            }
        }
        #endregion
    }
}
