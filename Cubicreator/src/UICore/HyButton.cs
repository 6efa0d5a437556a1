/*
 * Draws a toolbar button on a HyToolBarManager surface and reports releases to subscribers.
 * RenderNode fills the background with BGColor, then draws the image for the current TouchState
 * when enabled or a grayscale image when disabled, and finally renders each child on the same
 * Graphics. HandleTouchEvent records the touch state and raises ButtonEventHandler only for UP
 * while the button is enabled. ImageNormal and Enable go through the base OnPrepertyChanged, so
 * the node is marked dirty and the context is notified; the other image properties and
 * ChangeEnabledStateWithNoEventFire do not.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Cubicreator.UICore
{
	public class HyButton : HyNode
	{
		private bool m_Enable;
		private Bitmap m_ImageNormal;

		internal HyButton( HyToolBarManager oContext) : base(oContext)
		{
			// The Visible and Enable fields start false, so setting them here marks a new button
			// dirty and notifies the context. Setting ImageNormal to null reports no change.
			this.Visible = true;

			ImageNormal = null;
			ImageClick	= null;
			ImageFocus	= null;
			Pickable = true;
			Enable = true;
			ButtonAction = HyButtonAction.NONE;
		}

		#region -  Public Property  -

		internal Bitmap ImageNormal
		{
			get { return m_ImageNormal; }
			set
			{
				// Bitmaps are compared by reference, so assigning the same instance again reports
				// no change.
				bool changed = m_ImageNormal != value; 

				m_ImageNormal = value;
				this.OnPrepertyChanged(this, "ImageNormal", typeof(Bitmap), value, changed);
			}
		}
		internal Bitmap ImageDisable { get; set; }
		internal Bitmap ImageClick { get; set; }
		internal Bitmap ImageFocus { get; set; }
		internal HyButtonAction ButtonAction { get; set; }
		internal bool Enable
		{
			get { return m_Enable; }
			set 
			{
				bool changed = m_Enable != value;

				m_Enable = value;
				this.OnPrepertyChanged(this, "Enable", typeof(bool), value, changed);
			}
		}
		public event HyButtonEventHandler ButtonEventHandler;
		#endregion
		#region -  Public Method  -
		public override void RenderNode(Bitmap oBitmap)
		{
			using (Graphics oGraphic = Graphics.FromImage(oBitmap))
			{
				this.RenderNode(oGraphic);
			}
		}

		public void ChangeEnabledStateWithNoEventFire(bool bEnabled)
		{
			// Skipping OnPrepertyChanged means IsDirty is not set and the context is not told.
			this.m_Enable = bEnabled;
		}


		public override void RenderNode(Graphics oGraphic)
		{
			// A hidden button draws nothing, not even its children.
			if(Visible == false)
				return;
			//
			// Use back color if ImageNormal image will not rendered.
			//
			using (Brush oBrush = new SolidBrush(this.BGColor))
			{
				// Images are drawn at their own pixel size from LocationF, not scaled to Size, so
				// this fill shows wherever an image is smaller than the node.
				oGraphic.FillRectangle(oBrush, new Rectangle(Location, Size));
			}

            if (Enable)
            {
                // NONE and any other unlisted state take the default branch and show ImageNormal.
                // HOLD leaves only the background, while DOWN and MOVE fall back to a LightBlue or
                // DarkGray fill when their image is missing.
                switch (TouchState)
                {
                    case HyTouchState.DOWN:
                        if (ImageClick != null)
                        {
                            oGraphic.DrawImage(ImageClick, new RectangleF(LocationF, new SizeF(ImageClick.Width, ImageClick.Height)));
                        }
                        else
                        {
                            using (Brush oBrush = new SolidBrush(Color.LightBlue))
                            {
                                oGraphic.FillRectangle(oBrush, new Rectangle(Location, Size));
                            }
                        }
                        break;
                    case HyTouchState.HOLD:
                        break;
                    case HyTouchState.UP:
                    default:
                        if (ImageNormal != null)
                        {
                            oGraphic.DrawImage(ImageNormal, new RectangleF(LocationF, new SizeF(ImageNormal.Width, ImageNormal.Height)));
                        }
                        break;
                    case HyTouchState.MOVE:
                        if (ImageFocus != null)
                        {
                            oGraphic.DrawImage(ImageFocus, new RectangleF(LocationF, new SizeF(ImageFocus.Width, ImageFocus.Height)));
                        }
                        else
                        {
                            using (System.Drawing.Brush oBrush = new SolidBrush(Color.DarkGray))
                            {
                                oGraphic.FillRectangle(oBrush, new Rectangle(Location, Size));
                            }
                        }
                        break;
                }
            }
            else
            {
				//If image disable doesn't setted and image normal is setted, then create gray scale image
                if (ImageDisable == null && ImageNormal != null)
                {
					// The generated image is stored in ImageDisable, so it is built only once and
					// later ImageNormal changes do not replace it.
					ImageDisable = MakeGrayscale3(ImageNormal);
                }
                if (ImageDisable != null)
                {
                    oGraphic.DrawImage(ImageDisable, new RectangleF(LocationF, new SizeF(ImageDisable.Width, ImageDisable.Height)));
                }
            }
			

			foreach (HyNode node in this.Child)
			{
				node.RenderNode(oGraphic);
			}
		}
		/// <summary>
		/// Returns a new bitmap that the caller owns. Each output channel is 0.3 R + 0.59 G + 0.11
		/// B of the source pixel and alpha is kept, so pure red (255, 0, 0) becomes roughly (76,
		/// 76, 76).
		/// </summary>
		public static Bitmap MakeGrayscale3(Bitmap original)
		{
			//create a blank bitmap the same size as original
			Bitmap newBitmap = new Bitmap(original.Width, original.Height);

			//get a graphics object from the new image
			Graphics g = Graphics.FromImage(newBitmap);

			//create the grayscale ColorMatrix
			ColorMatrix colorMatrix = new ColorMatrix(new float[][]{
				new float[]{0.3f, 0.3f, 0.3f, 0, 0},
				new float[]{0.59f, 0.59f, 0.59f, 0, 0},
				new float[]{0.11f, 0.11f, 0.11f, 0, 0},
				new float[]{0, 0, 0, 1, 0},
				new float[]{0, 0, 0, 0, 1}
			});

			//create some image attributes
			ImageAttributes attributes = new ImageAttributes();

			//set the color matrix attribute
			attributes.SetColorMatrix(colorMatrix);

			//draw the original image on the new image
			//using the grayscale color matrix
			g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
			   0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

			//dispose the Graphics object
			g.Dispose();
			return newBitmap;
		}
		public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
		{
			// The state is stored even while disabled, so rendering still follows it, and the
			// method always returns true.
			this.TouchState = eState;

			if (this.Enable)
			{
				if (ButtonEventHandler != null)
				{
					if (HyTouchState.UP == eState)
					{
						ButtonEventHandler(this, eState, x, y);
					}
				}
			}
			return true;
		}
		public delegate void HyButtonEventHandler(HyButton sender, HyTouchState eState, int xPos, int yPos);
		#endregion
	}
}
