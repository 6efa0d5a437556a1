/*
 * Renders a text string into a bitmap with GDI+ and shows it as the texture of a UI plane, and
 * rebuilds that bitmap whenever the text, limit, colour, weight or background changes. Most
 * setters mark TextDirty and call MakeBitmap at once. MakeBitmap measures the string, shortens it
 * if needed, sets mWidth/mHeight from the measurement and keeps the result in mTmpBitmap. On the
 * next Paint while dirty, UpdateText resizes the plane and gives that bitmap to the texture before
 * the base draws. State changes from the base class pick one of four per-state font colours and
 * ask the control to repaint.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Cubicreator.UICore;

namespace Cubicreator.Engine3D.Model3D
{
    public class Hy3DText : Hy3DUI
    {
        //  
        //  Description: 
        //      text를 텍스처로 처리했을 때의 문제점은 text가 변경되면 매번 새로운 text 텍스처를 생성해줘야 한다는 점이다. 
        //      이 parent에서는 text만 변경해주면 새로운 비트맵 텍스처를 만들어서 처리해주도록 개선한다. 
        //


        #region attribute  - bitmap생성을 위한 attribute
        protected string mText = null;
        /// <summary>
        /// Holds the string actually drawn, which differs from mText when LimitSize forces it to be
        /// shortened.
        /// </summary>
        protected string mDisplayedText = null;
        private bool mTextDirty = false;

        #region Font
        /// <summary>
        /// Holds a bitmap built by MakeBitmap that the texture has not received yet. UpdateText
        /// clears it after handing it over, so MakeBitmap only ever disposes a bitmap that never
        /// reached the texture.
        /// </summary>
        protected Bitmap mTmpBitmap = null;
        private bool mShowBoundary = false;
        Hy3DColor mBgColor = new Hy3DColor(0x00, 0x00, 0x00, 0x00);

        #region FontSize
        /// <summary>
        /// Stores the colour for one state without rebuilding the bitmap, so it shows only after a
        /// later UpdateFontColor selects that state.
        /// </summary>
        public void SetStateFontColor(UIState state, Hy3DColor color)
        {
            switch (state)
            {
                case UIState.NORMAL:
                    mNormalColor.Set(color);
                    break;
                case UIState.ENABLE:
                    mEnableColor.Set(color);
                    break;
                case UIState.MOUSEOVER:
                    mMouseoverColor.Set(color);
                    break;
                case UIState.HIGHLIGHT:
                    mHighlightColor.Set(color);
                    break;
            }
        }

        /// <summary>
        /// Returns a copy for the four handled states, so callers cannot change the stored colours
        /// through the result.
        /// </summary>
        public Hy3DColor GetStateColor(UIState state)
        {
            switch (state)
            {
                case UIState.NORMAL:
                    return new Hy3DColor(mNormalColor);
                case UIState.ENABLE:
                    return new Hy3DColor(mEnableColor);
                case UIState.MOUSEOVER:
                    return new Hy3DColor(mMouseoverColor);
                case UIState.HIGHLIGHT:
                    return new Hy3DColor(mHighlightColor);
            }
            return mNormalColor;
        }

        Hy3DColor mNormalColor = Hy3DColor.White;
        Hy3DColor mHighlightColor = Hy3DColor.Blue;
        Hy3DColor mEnableColor = Hy3DColor.Green;
        Hy3DColor mMouseoverColor = Hy3DColor.Red;
        private Hy3DColor mFontColor = Hy3DColor.White;

        
        #region update UI feature - color, shape
        /// <summary>
        /// Picks the font colour for the current State. NORMAL, ENABLE and MOUSEOVER reassign it
        /// only when it differs, while HIGHLIGHT always reassigns it and marks the text dirty. A
        /// dirty flag left pending by an earlier setter also triggers MakeBitmap here.
        /// </summary>
        public void UpdateFontColor()
        {
            switch (State)
            {
                case UIState.NORMAL:
                    if (FontColor != mNormalColor)
                    {
                        FontColor = new Hy3DColor(mNormalColor);
                        TextDirty = true;
                    }
                    break;
                case UIState.ENABLE:
                    if (FontColor != mEnableColor)
                    {
                        FontColor = new Hy3DColor(mEnableColor);
                        TextDirty = true;
                    }
                    break;
                case UIState.MOUSEOVER:
                    if (FontColor != mMouseoverColor)
                    {
                        FontColor = new Hy3DColor(mMouseoverColor);
                        TextDirty = true;
                    }
                    break;
                case UIState.HIGHLIGHT:
                    FontColor = new Hy3DColor(mHighlightColor);
                    TextDirty = true;
                    break;
            }
            if (TextDirty) MakeBitmap();
        }
        /// <summary>
        /// Runs on every State assignment in the base class; Invalidate(false) asks the control to
        /// repaint, so Paint then uploads the rebuilt bitmap.
        /// </summary>
        protected override void UpdateState()
        {
            UpdateFontColor();
            
            ((Hy3DControl)Context).Invalidate(false); //화면을 refresh한다. 
        }
        #endregion

        #endregion

        #region Font attribute
        /// <summary>
        /// mMargin pixels are added to both the measured width and height; an mLimitSize of 0 or
        /// less means no truncation.
        /// </summary>
        int mFontSize = 10;
        int mMargin = 1;
        int mLimitSize = 0;
        bool mBold = false;
        #endregion
        #endregion
        #endregion

        #region constructor
        /// <summary>
        /// Blending lets transparent background pixels show what lies behind the text. Nearest
        /// filtering for both magnification and minification avoids interpolated, blurred glyph
        /// edges.
        /// </summary>
        public Hy3DText(object context, string name="noname_text")
            : base(context, name)
        {
            Mesh.UseBlending = true;
            Mesh.UseDrawingTwoSides = true;
            Texture.SetMagMinFilter(SCALE_FILTER.Nearest, SCALE_FILTER.Nearest);
        }



        #endregion

        #region get/set - properties
        private bool TextDirty 
        {
            get { return mTextDirty;} 
            set { mTextDirty = value;} 
        }

        /// <summary>
        /// Setting this rebuilds the bitmap immediately on the caller's thread using the control's
        /// Graphics, so Context must be an Hy3DControl.
        /// </summary>
        public string Text
        {
            get { return mText; }
            set 
            { 
                mText = value;
                TextDirty = true;
                MakeBitmap(); //bitmap을 우선 처리하자. 
            }
        }


        /// <summary>
        /// Maximum pixel width of the drawn string; wider text is shortened with "..." in the
        /// middle.
        /// </summary>
        public int LimitSize 
        { 
            get { return mLimitSize; } 
            set { mLimitSize = value; TextDirty = true; MakeBitmap(); } 
        }

        /// <summary>
        /// Only stores the size; it takes effect the next time some other change calls MakeBitmap.
        /// </summary>
        public int FontSize
        {
            get { return mFontSize; }
            set { mFontSize = value; }
        }
        /// <summary>
        /// The getter returns a copy. The setter only marks the text dirty; UpdateFontColor is what
        /// follows it with MakeBitmap.
        /// </summary>
        public Hy3DColor FontColor
        {
            get { return new Hy3DColor(mFontColor); }
            set { mFontColor = value; TextDirty = true; }
        }

        public Hy3DColor BgColor
        {
            get { return new Hy3DColor(mBgColor); }
            set { mBgColor.Set(value); TextDirty = true; MakeBitmap(); }
        }

        public bool Bold
        {
            get { return mBold; }
            set { mBold = value; TextDirty = true; MakeBitmap(); }
        }

        /// <summary>
        /// True paints an opaque black background and false a fully transparent one, overwriting
        /// any colour set through BgColor.
        /// </summary>
        public bool ShowBoundary
        {
            get { return mShowBoundary; }
            set 
            {
                mShowBoundary = value;
                if (mShowBoundary)
                    mBgColor.Set(0f, 0f, 0f, 1f);
                else
                    mBgColor.Set(0, 0, 0, 0); 
                TextDirty = true;
                MakeBitmap();
            }
        }
        #endregion

        #region mesh의 Vertex/imagesource를 update시키자.
       
        /// <summary>
        /// Measures the text with the control's Graphics, then draws it into a new 32-bit ARGB
        /// bitmap of the measured size plus margin, left-aligned and vertically centred.
        /// </summary>
        private void MakeBitmap()
        {
            #region measure the size
            string cutter = "...";

            // The family comes from the shared font manager; FontSize is in the GDI+ default unit
            // of points.
            Font font = new Font(HyFontManager.GetInstance().GetFontFamily(), FontSize, Bold ? FontStyle.Bold : FontStyle.Regular);
            //Width, Height
            StringFormat StrFormat = new StringFormat();
            
            StrFormat.Alignment = StringAlignment.Near;
            StrFormat.LineAlignment = StringAlignment.Center;

            SizeF realStrSize;
            using (Graphics g = ((Hy3DControl)Context).CreateGraphics())
            {
                int limitSize = LimitSize;
                string str = Text;

                float realWidth;
                realWidth = g.MeasureString(str, font, new PointF(0, 0), StrFormat).Width;
                // To shorten, the width of "..." is taken off the limit and characters are dropped
                // from the end until the rest fits. Half that count is then kept from each end of
                // the original text. Example: for "ABCDEFGHIJ" whose fitting prefix has 6
                // characters, mid is 3 and the result is "ABC...HIJ". If "..." alone is as wide as
                // the limit, the full text is kept.
                if (limitSize > 0 && realWidth > limitSize)
                {
                    float cutterSize;
                    cutterSize = g.MeasureString(cutter, font, new PointF(0, 0), StrFormat).Width;
                    limitSize -= (int)cutterSize;
                    if (limitSize > 0)
                    {
                        while (g.MeasureString(str, font, new PointF(0, 0), StrFormat).Width > limitSize)
                        {
                            str = str.Substring(0, str.Length - 1);
                        }
                        int length = str.Length;
                        int mid = length / 2;
                        str = Text.Substring(0, mid);
                        str += cutter;
                        str += Text.Substring(Text.Length - mid, mid);
                    }
                }
                // The final string is measured again so the bitmap matches exactly what is drawn.
                mDisplayedText = str;
                realStrSize = g.MeasureString(mDisplayedText, font, new PointF(0, 0), StrFormat);
            }
            #endregion
            int width = (int)realStrSize.Width + mMargin;
            int height = (int)realStrSize.Height + mMargin;
            // Width and Height now report the bitmap size. UpdateText passes them to UpdatePlane,
            // so the plane is as many units wide and high as the bitmap has pixels.
            mWidth = width;
            mHeight = height;

            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Brush brush = new SolidBrush(FontColor.AsColor());
            Graphics gBitmap = Graphics.FromImage(bitmap);
            // Clearing with mBgColor gives every pixel not covered by glyphs the background
            // colour, which is fully transparent by default.
            gBitmap.Clear(mBgColor.AsColor());
            gBitmap.DrawString(mDisplayedText, font, brush, new Rectangle(0, 0, width, height), StrFormat);
            brush.Dispose();
            // A bitmap still pending from an earlier rebuild never reached the texture, so it is
            // disposed here before being replaced.
            if (mTmpBitmap != null)
            {
                mTmpBitmap.Dispose();
            }
            mTmpBitmap = bitmap;
        }

        /// <summary>
        /// Rebuilds the plane at the bitmap size and hands the pending bitmap to the texture.
        /// Clearing the field stops the next MakeBitmap from disposing a bitmap the texture now
        /// uses.
        /// </summary>
        private void UpdateText()
        {
            UpdatePlane(Width, Height );  
            Mesh.MakeNormal();
            if (mTmpBitmap != null)
            {
                SetTextureBitmap(mTmpBitmap);
                mTmpBitmap = null;
            }
        }
        #endregion

        #region override : Draw()
        /// <summary>
        /// The upload happens at draw time, so several setter calls between frames cause only one
        /// texture change; the flag is cleared after the upload.
        /// </summary>
        public override void Paint(bool pickingMode)
        {
            if (TextDirty)
            {
                UpdateText();
                TextDirty = false;
            }
            base.Paint(pickingMode);
        }
        #endregion
    }
}
