/*
 * Draws a toolbar button that shows a picture of the selected print device when a PNG for it
 * exists, and otherwise renders as an ordinary button. UpdateDeviceName loads that picture from
 * the device-profile folder. The constructor calls it once, and later calls reload it. RenderNode
 * first sets the label's font color from the enabled and touch state, then picks DrawButton or the
 * base rendering depending on whether a picture was loaded. DrawButton paints in layers:
 * background, touch highlight, device picture, overlay icon, and then the child nodes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Cubicreator.UICore
{
        internal class HyDeviceButton : HyButtonEx
        {
            /// <summary>
            /// Null when no picture file was found for the selected device; RenderNode checks this
            /// to choose between DrawButton and the base rendering.
            /// </summary>
            private System.Drawing.Image DeviceImage
            {
                get;
                set;
            }

            internal HyDeviceButton(HyToolBarManager oContext)
                : base(oContext)
            {
                UpdateDeviceName();
            }

            public void UpdateDeviceName()
            {
                // Hyphens are stripped from the device name to form the file key, so a device
                // named "X-1" looks for "X1.png".
                string strDeviceID = HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDevice.Replace("-", "");

                // The picture is looked up in the device-profile directory under the stripped name
                // plus ".png".
                string strPathDeviceImage = Path.Combine(HyPrintSettingManager.GetInstance().DEFAULT_PATH_DEVICE_PROFILE, strDeviceID + ".png");
                // When no file exists DeviceImage is cleared, and RenderNode draws the
                // ordinary button while DeviceImage is null.
                if (File.Exists(strPathDeviceImage))
                {
                    DeviceImage = Image.FromFile(strPathDeviceImage);
                }
                else
                {
                    DeviceImage = null;
                }
            }

        public override void RenderNode(System.Drawing.Bitmap oBitmap)
        {
            // The Bitmap overload only wraps the Graphics overload, disposing the Graphics it
            // creates once drawing ends.
            using (Graphics oGraphic = Graphics.FromImage(oBitmap))
                RenderNode(oGraphic);
        }

        public override void RenderNode(System.Drawing.Graphics oGraphic)
        {
            if (!Visible)
                return;

            // A disabled button always gets the disabled font color, whatever its touch state;
            // HOLD leaves the color from the previous state in place.
            if (!Enable)
                m_TextNode.FontColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_DISABLED_COLOR;
            else
            {
                switch (TouchState)
                {
                    case HyTouchState.DOWN:
                        m_TextNode.FontColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;
                        break;
                    case HyTouchState.UP:
                        m_TextNode.FontColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
                        break;
                    case HyTouchState.MOVE:
                        m_TextNode.FontColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
                        break;
                    case HyTouchState.HOLD:
                        break;
                }
            }

            if (DeviceImage != null)
                DrawButton(oGraphic);
            else
                base.RenderNode(oGraphic);
        }

        private void DrawButton(System.Drawing.Graphics oGraphic)
        {
        if (!Visible)
                return;


            // The background fills the whole button rectangle first, so every later layer is drawn
            // on top of it.
            using (Brush BGBrush = new SolidBrush(BGColor))
            {
                oGraphic.FillRectangle(BGBrush, new Rectangle(Location, Size));
            }


            if (Enable)
            {
                switch (TouchState)
                {
                    case HyTouchState.DOWN:
                        {
                            System.Drawing.Color hyDownColor = Color.Black;

                            // The pressed highlight color is sampled from pixel (2,2) of the click
                            // image, with black as the fallback when there is no click image.
                            if (ImageClick != null)
                                hyDownColor = ImageClick.GetPixel(2, 2); // Top Left Point의 RGB값을 배경색으로 하자

                            using (Brush oBrush = new SolidBrush(hyDownColor))
                                oGraphic.FillRectangle(oBrush, new Rectangle(Location, Size));
                        }
                        break;
                    // UP and HOLD add no highlight, so only the background shows beneath the
                    // picture.
                    case HyTouchState.UP:
                        {
                        }
                        break;
                    case HyTouchState.MOVE:
                        {
                            Color hyOverColor = Color.DarkGray; // DarkGray

                            // The hover color is sampled the same way from the focus image, with
                            // dark gray as the fallback.
                            if (ImageFocus != null)
                                hyOverColor = ImageFocus.GetPixel(2, 2);
                            using (Brush oBrush = new SolidBrush(hyOverColor))
                                oGraphic.FillRectangle(oBrush, new Rectangle(Location, Size));
                        }
                        break;
                    case HyTouchState.HOLD:
                        {
                        }
                        break;
                }
            }

            ImageAttributes imageAttr;
            imageAttr = new ImageAttributes();
            // Magenta is keyed out as transparent. The same attributes are reused for the overlay
            // icon below, so both the device picture and the icon lose their magenta pixels.
            imageAttr.SetColorKey(Color.Magenta, Color.Magenta);

            // The whole device picture is scaled to fill the button rectangle.
            oGraphic.DrawImage(DeviceImage, new Rectangle(Location, Size), 0, 0, DeviceImage.Width, DeviceImage.Height, GraphicsUnit.Pixel, imageAttr);


            if (Enable)
            {
                // When enabled, the normal icon is stretched over the device picture with the same
                // magenta key.
                if (ImageNormal != null)
                    oGraphic.DrawImage(ImageNormal, new Rectangle(Location, Size), 0, 0, ImageNormal.Width, ImageNormal.Height, GraphicsUnit.Pixel, imageAttr);
            }
            else
            {
                // The grayscale disabled image is built once from the normal icon and kept in
                // ImageDisable, so later disabled renders reuse it.
                if ((ImageDisable == null) && (ImageNormal != null))
                    ImageDisable = HyButton.MakeGrayscale3(ImageNormal);

                if (ImageDisable != null)
                    oGraphic.DrawImage(ImageDisable, new RectangleF(LocationF, new SizeF(ImageDisable.Width, ImageDisable.Height)));
            }


            // Children are drawn last so they appear above all button images.
            foreach (HyNode oNode in Child)
                oNode.RenderNode(oGraphic);
        }
    }
}
