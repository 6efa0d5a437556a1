/*
 * Builds two on-screen overlays. Hy3DSignPost is a grey label panel with a text child, kept in
 * pixel units and mapped onto the screen by Reposition. Setting Width or Height only marks the
 * size dirty, and the next Draw rebuilds the panel mesh. Hy3DSpeedColorTable maps a speed to a
 * colour by hue and paints a six-band legend bitmap with the same mapping, so the legend matches
 * GetSpeedColor.
 */
using System.Drawing;
using System.Windows.Forms;
using Cubicreator.Engine3D.Model3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;


namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
	public class Hy3DSignPost : Hy3DModel
	{
		string ID_SIGN_TEXT	= "sign_text"; 
		string ID_BG_PANEL	= "bg_post_panel";

		float mWidth = 250;
		float mHeight = 40;
		/// <summary>
		/// Set by the Width and Height setters and by Make; Draw clears it after rebuilding the
		/// panel, so the mesh is rebuilt at most once per size change.
		/// </summary>
		bool mSizeDirty;

		public Hy3DSignPost(object context, string name = "")
			: base(context, name, uint.MaxValue)
		{
			Make();
			Reposition(null, null);
		}

		public float Width { get { return mWidth; } set { mWidth = value; mSizeDirty = true; } }
		public float Height { get { return mHeight; } set { mHeight = value; mSizeDirty = true; } }

		private void Make()
		{
			Hy3DColor bgColor = new Hy3DColor(0.7f, 0.7f, 0.7f, 1f);

			mSizeDirty = true;
			Hy3DText oText = new Hy3DText(Context, ID_SIGN_TEXT);
			oText.BgColor = bgColor;
			oText.FontSize = 12;
			
			oText.Bold = true;
			oText.UseDrawOnGLSurface = true;
			oText.FontColor = new Hy3DColor(0, 0, 0, 1);
			oText.MeshVerticalAlign = ALIGN.CENTER;
			oText.Text = "";
			oText.Texture.SetMagMinFilter(SCALE_FILTER.Linear, SCALE_FILTER.Linear);
			// The text sits 5 units in from the left and half its own height up; SetText repeats
			// this after each change.
			oText.Position.Set(5, (oText.Height / 2), 0);
			oText.Mesh.UseNoHiding = true;
			AddChild(oText);

			Hy3DModel oBgPanel = new Hy3DModel(Context, ID_BG_PANEL);
			oBgPanel.SetColor(bgColor);
			oBgPanel.Mesh.UseNoHiding = true;
			oBgPanel.Mesh.UseDrawingTwoSides = true;
			oBgPanel.Mesh.ReceiveLight = false;
			oBgPanel.Mesh.UseDepthTest = false;
			AddChild(oBgPanel);

		}

		private void UpdateSize()
		{
			var halfWidth = mWidth / 2;
			var halfHeight = mHeight / 2;

			// A quad from x = 0 to Width whose bottom-right corner is pulled in by half the
			// height, giving a slanted right edge. With 250 x 40 the corners are (0, 20), (0,
			// -20), (230, -20) and (250, 20). The indices split it into triangles 0-1-3 and 3-1-2.
			var vertices = new float[] { 0, halfHeight, 0, 0, -halfHeight, 0, (mWidth - (mHeight * 0.5f)), -halfHeight, 0, mWidth, halfHeight, 0 };
			var indices = new uint[] { 0, 1, 3, 3, 1, 2 };

			Hy3DModel oBgPanel = (Hy3DModel)GetChild(ID_BG_PANEL);
			oBgPanel.Mesh.DrawMode = BeginMode.Triangles;
			oBgPanel.Mesh.SetVertices(vertices);
			oBgPanel.Mesh.SetIndices(indices);
			oBgPanel.Mesh.MakeNormal();
		}

		public void SetText(string txt)
		{
			Hy3DText oText = (Hy3DText)GetChild(ID_SIGN_TEXT);

			if (oText != null)
			{
				// The text is limited to 20 less than the panel width, so 230 for the default 250.
				oText.LimitSize = ((int)Width - 20);
				oText.Text = txt;
				// Placed again after the text changes, since the vertical offset uses the text
				// height.
				oText.Position.Set(5, (oText.Height / 2),0);
				((Hy3DControl)Context).Invalidate(false);
			}
		}

		/// <summary>
		/// Scales pixel units onto a 2-unit span and puts the panel at the top-left. With an 800 x
		/// 600 screen and height 40 the scale is (0.0025, 0.00333, 1). The position goes from
		/// (-400, 281, 0) to (-1, 0.937, 0) once multiplied by that scale. Always returns false.
		/// </summary>
		public bool Reposition(object sender, Hy3DEventArg e)
		{
			Hy3DControl oControl = (Hy3DControl)mContext;

			RHVector3 newScale = new RHVector3(2.0f / oControl.ScreenWidth, 2.0f / oControl.ScreenHeight, 1);
			this.Scale.Set(newScale);
			this.Position.Set(-(oControl.ScreenWidth / 2), (((oControl.ScreenHeight - mHeight)) / 2) + 1, 0);
			this.Position.MulInternal(newScale);

			return false;
		}

		public override void Draw(bool pickingMode = false)
		{
			// Rebuilds the panel mesh lazily, once per size change, before the children are drawn.
			if (mSizeDirty)
			{
				UpdateSize();
				mSizeDirty = false;
			}
			base.Draw(pickingMode);
		}

	};

	class Hy3DSpeedColorTable : _3DUI.Hy3DViewPlane
	{
		/// <summary>
		/// Public, static and writable, so changing it through SpeedColorTableMax affects
		/// GetSpeedColor and every legend drawn afterwards.
		/// </summary>
		static public float MAX_SPEED = 300;
		static float mStartHue = 0;
		static float mEndHue = 0.66f;

		public static float SpeedColorTableMax { get { return MAX_SPEED; } set { MAX_SPEED = value; } }
		static float StartHue { get { return mStartHue; } set { mStartHue = value; } }
		static float EndHue { get { return mEndHue; } set { mEndHue = value; } }


		public Hy3DSpeedColorTable(object context, string name = "colorTable")
			: base(context, name, 80, 210)
		{
			Location = _3DUI.UiLocation.LEFT_TOP;
		}

		public static Hy3DColor GetSpeedColor(float absSpeed)
		{
			float max = MAX_SPEED;
			float sh = mStartHue;
			float eh = mEndHue;
			float d = eh - sh;

			// Hue falls linearly from 0.66 at speed 0 to 0 at MAX_SPEED. With MAX_SPEED 300, speed
			// 150 gives 0.33. Saturation 0.86 and lightness 0.5 stay fixed.
			float hue = d * (max - absSpeed) / max;

			return Cubicreator.Engine3D.Model3D.Hy3DUtil.HslToRgba(new Vector4(hue, 0.86f, 0.50f, 1));
		}

		public override Bitmap MakePlaneBitmap(int width, int height)
		{
			Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(bmp);

			Rectangle rectColor = new Rectangle(0, 0, width, height);
			System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
				new Point(0, 0), new Point(0, 30), Color.FromArgb(255, 255, 0, 0), Color.FromArgb(255, 0, 255, 0));

			int margin = 5;
			int width00 = 30;
			int height00 = 30;
			System.Drawing.Drawing2D.LinearGradientBrush[] brush2 = new System.Drawing.Drawing2D.LinearGradientBrush[6];

			float sh = mStartHue;
			float eh = mEndHue;

			int gardationCount = 6;
			// Six bands of 30 pixels each, starting 5 pixels down. With MAX_SPEED 300 each band
			// covers 50: band 0 fades from 300 to 250 and band 5 from 50 to 0.
			float gardationDelta = MAX_SPEED / gardationCount;
			for (int i = 0; i < gardationCount; i++)
			{
				float maxSpeed = gardationDelta * (gardationCount - i);
				float minSpeed = gardationDelta * (gardationCount - i - 1);

				Color c1 = GetSpeedColor(maxSpeed).AsColor();
				Color c2 = GetSpeedColor(minSpeed).AsColor();
				brush2[i] = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, margin + i * height00), new Point(0, margin + (i + 1) * height00), c1, c2);
			}

			Font canvasFont = new Font("Malgun Gothic", 8, FontStyle.Bold);
			Brush whiteBr = new SolidBrush(Color.White);

			for (int i = 0; i < gardationCount; i++)
			{
				Rectangle rect = new Rectangle(margin, margin + i * height00, width00, height00);
				g.FillRectangle(brush2[i], rect);

				// Each label marks the top edge of its band (300, 250, ..., 50) and is centred
				// vertically on it, at x = 40.
				int number = (int)(MAX_SPEED - i * (MAX_SPEED / gardationCount));
				string txt = number.ToString();
				SizeF measureSize = g.MeasureString(txt, canvasFont, width);
				g.DrawString(txt, canvasFont, whiteBr, new System.Drawing.PointF(margin * 2 + width00, margin + i * height00 - (measureSize.Height / 2)));
			}

			// The "0" label marks the bottom edge of the last band at y = 185, and the unit
			// caption goes 15 pixels below it.
			string zero = 0.ToString();
			SizeF measureSizeZero = g.MeasureString(zero, canvasFont, width);
			float endPosy = margin + gardationCount * height00 - (measureSizeZero.Height / 2);
			g.DrawString(zero, canvasFont, whiteBr, new System.Drawing.PointF(margin * 2 + width00, endPosy));
			g.DrawString("speed(mm/s)", canvasFont, whiteBr, new System.Drawing.PointF(5, endPosy + 15));

			return bmp;
		}


	};

}
