/*
 * Holds an RGBA colour as four floats, normally 0 to 1, with alpha defaulting to opaque. Every
 * constructor and overload ends in the float Set, so byte and System.Drawing.Color inputs are
 * scaled by 1/255 first, and AsColor goes the other way by multiplying by 255. The named colours
 * build a new instance on each access, so callers may change the one they get.
 */
using System;
using System.Drawing;
namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// Color type (RGB-Alpha)
    /// </summary>
    public class Hy3DColor
    {
        /// <summary>
        /// Components are stored without clamping, so values outside 0 to 1 are kept as given.
        /// </summary>
        private float mRed = 0.0f;
        private float mGreen = 0.0f;
        private float mBlue = 0.0f;
        private float mAlpha = 1.0f;

        #region Constructors

        public Hy3DColor( float r = 0.0f, float g = 0.0f, float b = 0.0f, float a = 1.0f )
        {
            this.Set( r, g, b, a );
        }

        /// <summary>
        /// Four integer constants within 0 to 255, such as (255, 128, 0, 255), bind to this
        /// overload rather than the float one, so they are scaled by 1/255.
        /// </summary>
        public Hy3DColor( Byte r, Byte g, Byte b, Byte a )
        {
            this.Set( r, g, b, a );
        }

        public Hy3DColor( Hy3DColor color )
        {
            this.Set( color );
        }

        public Hy3DColor( Color color )
        {
            this.Set( color );
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Set the color value
        /// </summary>
        public void Set( float r, float g, float b, float a )
        {
            this.R = r;
            this.G = g;
            this.B = b;
            this.A = a;
        }

        /// <summary>
        /// Set the color value
        /// </summary>
        /// <param name="r">0 ~ 255</param>
        /// <param name="g">0 ~ 255</param>
        /// <param name="b">0 ~ 255</param>
        /// <param name="a">0 ~ 255</param>
        public void Set( Byte r, Byte g, Byte b, Byte a )
        {
            // E.g. 128 becomes about 0.502 and 255 becomes 1.
            this.Set( r / 255f, g / 255f, b / 255f, a / 255f );
        }

        /// <summary>
        /// Set the color value
        /// </summary>
        public void Set( Hy3DColor color )
        {
            this.Set( color.R, color.G, color.B, color.A );
        }

        /// <summary>
        /// Set the color value
        /// </summary>
        public void Set( Color color )
        {
            // The components of Color are bytes, so this calls the byte overload and stores scaled
            // values, not raw 0 to 255 floats.
            this.Set( color.R, color.G, color.B, color.A );
        }

        /// <summary>
        /// Convert Hy3DColor type to Color type
        /// </summary>
        public Color AsColor()
        {
            // Each component is multiplied by 255 and truncated, e.g. 0.5 gives 127; components
            // must stay within 0 to 1, since FromArgb throws for results outside 0 to 255.
            return Color.FromArgb( (int)(this.A * 255.0f), (int)(this.R * 255.0f), (int)(this.G * 255.0f), (int)(this.B * 255.0f) );
        }

        #endregion

        #region Public Properties


        /// <summary>
        /// Get set the red value ((0 ~ 1)
        /// </summary>
        public float R
        {
            get
            {
                return mRed;
            }
            set
            {
                mRed = value;
            }
        }

        /// <summary>
        /// Get set the green Value (0 ~ 1)
        /// </summary>
        public float G
        {
            get
            {
                return mGreen;
            }
            set
            {
                mGreen = value;
            }
        }

        /// <summary>
        /// Get set the blue value (0 ~ 1)
        /// </summary>
        public float B
        {
            get
            {
                return mBlue;
            }
            set
            {
                mBlue = value;
            }
        }

        /// <summary>
        /// Get set the alpha value (0 ~ 1)
        /// </summary>
        public float A
        {
            get
            {
                return mAlpha;
            }
            set
            {
                mAlpha = value;
            }
        }

        /// <summary>
        /// Return the color luminosity (0 ~ 1)
        /// </summary>
        public float Intensity
        {
            get
            {
                // Unweighted average of red, green and blue that ignores alpha; e.g. pure red
                // gives about 0.333.
                return ( this.R + this.G + this.B ) / 3.0f;
            }
        }

        #endregion

        #region Colors

        /// <summary>
        /// Each colour property returns a new instance, so changing one does not affect later
        /// reads.
        /// </summary>
        public static Hy3DColor Black
        {
            get
            {
                return new Hy3DColor( 0f, 0f, 0f, 1f );
            }
        }

        public static Hy3DColor White
        {
            get
            {
                return new Hy3DColor( 1f, 1f, 1f, 1f );
            }
        }
        public static Hy3DColor Gray
        {
            get
            {
                return new Hy3DColor( 0.3f, 0.3f, 0.3f, 1 );
            }
        }
        public static Hy3DColor Red
        {
            get
            {
                return new Hy3DColor( 1f, 0f, 0f, 1f );
            }
        }
        public static Hy3DColor Green
        {
            get
            {
                return new Hy3DColor( 0f, 1f, 0f, 1f );
            }
        }
        public static Hy3DColor Blue
        {
            get
            {
                return new Hy3DColor( 0f, 0f, 1f, 1f );
            }
        }
        public static Hy3DColor Purple
        {
            get
            {
                return new Hy3DColor( 0.3f, 0.05f, 0.8f, 1 );
            }
        }
        public static Hy3DColor Navy
        {
           get
            {
                return new Hy3DColor( 0.08f, 0.30f, 0.73f, 1 );
            }
        }
        public static Hy3DColor Yellow
        {
           get
            {
                return new Hy3DColor( 1f, 1f, 0f, 1f );
            }
        }

        #endregion
    }
}
