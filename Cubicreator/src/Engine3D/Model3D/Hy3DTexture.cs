/*
 * Wraps one System.Drawing bitmap as a single OpenGL 2D texture and splits the work between any
 * thread and the GL thread. SetBitmap or SetImage only store the bitmap and mark it for creation.
 * Realize, called with the context current, locks the bitmap's bits, creates a fresh texture
 * object with empty storage when creation is pending, uploads the pixels with a sub-image call,
 * clears the dirty level and unlocks. Filter choices from SetMagMinFilter are also only recorded;
 * Bind binds the texture, picks the texture environment mode from the bitmap format and applies
 * any pending filter option.
 */
using System;

using System.Drawing;
using OpenTK;
using OpenTK.Graphics.OpenGL;

using System.Drawing.Imaging;
using System.IO;


using OpenTK.Platform;
using OpenTK.Platform.Windows;
using OpenTK.Platform.X11;



namespace Cubicreator.Engine3D.Model3D
{
    public class Hy3DTexture : Hy3DObj
    {
        /// <summary>
        /// Owned by this texture: SetBitmap disposes the previous one when a new one arrives, and
        /// Realize locks it for the upload.
        /// </summary>
        Bitmap mBitmap;

        /// <summary>
        /// OpenGL texture name; 0 means no texture exists, which IsReady, Release and
        /// DrawImageOnTexture test.
        /// </summary>
        UInt32    mTexId;

        bool    mUseBlending;

        /// <summary>
        /// Pending GL work for Realize: None skips it, Create rebuilds the texture object before
        /// uploading, and any other level only re-uploads pixels.
        /// </summary>
        DIRTY_LEVEL    mDirty;
        /// <summary>
        /// Set when the filter settings must be pushed to GL on the next Bind.
        /// </summary>
        bool    mDirtyOption;

        SCALE_FILTER    mMagFilter;
        SCALE_FILTER    mMinFilter;
        /// <summary>
        /// Remembers that filters were chosen at some point, so a recreated texture, which starts
        /// with linear filters from CreateTexture, gets them reapplied.
        /// </summary>
        bool    mFilterSet;

        public Hy3DTexture(string name="texture") : base(name, "unknown_obj")
        {
        }

        // when the graphic context is loast for somereason.
        public void Release()
        {
            if (mTexId != 0) {
                GL.DeleteTextures(1, ref mTexId);
                mTexId = 0;
            }
        }

        //===============================
        // block - start
        //===============================

        // register alpha blending or not.
        public bool UseBlending
        {
            get { return mUseBlending; }
            set { mUseBlending = value; }
        }

        DIRTY_LEVEL Dirty
        {
            get { return mDirty; }
            set { mDirty = value; }
        }

        bool DirtyOption
        {
            get { return mDirtyOption; }
            set { mDirtyOption = value; }
        }

        // OpenGL calls are to be made on the thread that actually drives the GL context.
        // So, this member function only copies the given address. And the actual openGL
        // updating process is defered to the following function "Realize()".
        public void SetBitmap(Bitmap bmp)
        {
            // A null bitmap is ignored and leaves the current bitmap and dirty level as they were.
            if (bmp == null)
                return;

            // The texture takes ownership of bmp, so the caller must not dispose it afterwards.
            if (mBitmap != null)
                mBitmap.Dispose();

            mBitmap = bmp;

            Dirty = DIRTY_LEVEL.Create;    // OOP: defered OpenGL call..?
        }

        // get bitmap
        public Bitmap Bitmap
        {
            get { return mBitmap; }
        }

        public int BitmapWidth
        {
            get
            {
                if (mBitmap != null)
                    return mBitmap.Width;

                // Without a bitmap the size reads as 0.
                return 0;
            }
        }
        /// <summary>
        /// 비트맵 세로
        /// </summary>
        public int BitmapHeight
        {
            get
            {
                if (mBitmap != null)
                    return mBitmap.Height;

                return 0;
            }
        }

        // update image without picture size changing.
        public void UpdatePixels(IntPtr pixels)
        {
            // Marks only a pixel re-upload: the next Realize keeps the texture object and copies
            // the current bitmap's bits into it again.
            Dirty = DIRTY_LEVEL.Update;     // OOP: defered OpenGL call..?
        }

        // 2012.1.31 add new Image.
        public void SetImage(Image image)
        {
            // Copies the image into a new Bitmap, so the caller keeps ownership of image while
            // this texture owns the copy.
            SetBitmap(new Bitmap(image));
        }
        // block - end

        //===============================
        // block - start
        //===============================

        void _SetTexEnv(OpenTK.Graphics.OpenGL.PixelFormat glFormat)
        {
            // Modulate is chosen only when blending is requested and the format carries alpha;
            // e.g. a 24bpp bitmap maps to Bgr and gets Replace even with UseBlending true.
            bool useBlending = UseBlending && (glFormat == OpenTK.Graphics.OpenGL.PixelFormat.Rgba || glFormat == OpenTK.Graphics.OpenGL.PixelFormat.Bgra);
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, useBlending ? (int)TextureEnvMode.Modulate : (int)TextureEnvMode.Replace);
        }

        public void _SetMagMinFilter(SCALE_FILTER mag, SCALE_FILTER min)
        {
            // Anything other than Linear falls back to Nearest, for both filters.
            int magFilter = (int)TextureMagFilter.Nearest;
            if (mag == SCALE_FILTER.Linear)
                magFilter = (int)TextureMagFilter.Linear;

            int minFilter = (int)TextureMagFilter.Nearest;
            if (min == SCALE_FILTER.Linear)
                minFilter = (int)TextureMagFilter.Linear;

            // Acts on whatever texture is currently bound, so the texture must be bound first, as
            // Bind does before ApplyOption.
            GL.TexParameter(
                TextureTarget.Texture2D,
                TextureParameterName.TextureMagFilter,
                magFilter);

            GL.TexParameter(
            TextureTarget.Texture2D,
                TextureParameterName.TextureMinFilter,
                minFilter);

        }

        public void SetMagMinFilter(SCALE_FILTER mag, SCALE_FILTER min)
        {
            // Only records the choice; the GL state changes on the next Bind through ApplyOption.
            mMagFilter = mag;
            mMinFilter = min;
            mFilterSet = true;
            DirtyOption = true;
        }


        public static System.Drawing.Imaging.BitmapData _GetBitmapData(System.Drawing.Bitmap bmp)
        {
            // Locks the whole bitmap read-only in its own pixel format; the caller must UnlockBits
            // the returned data, as Realize does.
            System.Drawing.Imaging.BitmapData bitmapdata = new System.Drawing.Imaging.BitmapData();

            System.Drawing.Imaging.PixelFormat colorFormat = bmp.PixelFormat;

            bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                ImageLockMode.ReadOnly, colorFormat, bitmapdata);

            return bitmapdata;
        }

        uint CreateTexture(int width, int height,
            System.Drawing.Imaging.PixelFormat colorFormat, IntPtr pData)
        {
            uint texId;
            GL.GenTextures(1, out texId);
            // A zero name means generation failed, and the caller gets 0 and no texture.
            if (texId == 0)
                return 0;

            GL.BindTexture(TextureTarget.Texture2D, texId);
            GL.TexParameter(
                TextureTarget.Texture2D,
                TextureParameterName.TextureWrapS,
                (int)TextureWrapMode.Repeat);
            GL.TexParameter(
                TextureTarget.Texture2D,
                TextureParameterName.TextureWrapT,
                (int)TextureWrapMode.Repeat);
            // Every new texture starts with linear filtering; custom filters are restored later
            // through mFilterSet and DirtyOption.
            GL.TexParameter(
                TextureTarget.Texture2D,
                TextureParameterName.TextureMagFilter,
                (int)TextureMagFilter.Linear);
            GL.TexParameter(
                TextureTarget.Texture2D,
                TextureParameterName.TextureMinFilter,
                (int)TextureMagFilter.Linear);

            OpenTK.Graphics.OpenGL.PixelFormat glFormat = _GetGlPixelFormat(colorFormat);

            // Storage is RGBA internally; with a null data pointer, as MakeTexture passes, this
            // only allocates the image, and the pixels arrive later through TexSubImage2D.
            GL.TexImage2D(
                    TextureTarget.Texture2D,
                    0,
                    PixelInternalFormat.Rgba,
                    width, height, 0,
                    glFormat,
                    PixelType.UnsignedByte,	// GL_UNSIGNED_BYTE,
                    pData);

            _SetTexEnv(glFormat);

            return texId;
        }



        // create the texture object for the current bitmap
        public bool MakeTexture(BitmapData bmpBits)
        {
            // Without a bitmap no texture is created and false is returned.
            if (mBitmap == null)
                return false;

            Bitmap bitmap = mBitmap;
            // the first load requires texture creation
            mTexId = CreateTexture(bitmap.Width, bitmap.Height, bitmap.PixelFormat, IntPtr.Zero);
            // Returns true only when a texture name was obtained.
            return (mTexId != 0);
        }

        // openGL context must be activated(wglActivate) before call this function.
        public void Realize()
        {
            // Nothing to do until SetBitmap, SetImage or UpdatePixels set a dirty level.
            if (Dirty == DIRTY_LEVEL.None)
                return;

            Bitmap bitmap = mBitmap;

            // The bits stay locked across creation and upload and are unlocked only at the end.
            BitmapData bmpBits = _GetBitmapData(bitmap);

            if (Dirty == DIRTY_LEVEL.Create)
            {
                // An existing texture is deleted before a new one is made, so recreating after
                // SetBitmap does not leave the old GL object behind.
                if (mTexId > 0)
                    Release();

                MakeTexture(bmpBits);
                // The fresh texture has linear filters, so previously chosen filters are flagged
                // to be reapplied on the next Bind.
                if (mFilterSet)
                    DirtyOption = true;
            }

            // Runs for both the Create and Update levels, copying the bitmap's pixels from Scan0
            // into the texture.
            UpdateTexture(bmpBits);

            Dirty = DIRTY_LEVEL.None;

            bitmap.UnlockBits(bmpBits);
        }

        void ApplyOption()
        {
            _SetMagMinFilter(mMagFilter, mMinFilter);
        }


        static OpenTK.Graphics.OpenGL.PixelFormat _GetGlPixelFormat(System.Drawing.Imaging.PixelFormat colorFormat)
        {
            // Only two GDI+ formats are mapped, Format24bppRgb to Bgr and Format32bppArgb to Bgra,
            // because GDI+ stores those bytes blue first; every other format falls back to Rgb.
            OpenTK.Graphics.OpenGL.PixelFormat glFormat = OpenTK.Graphics.OpenGL.PixelFormat.Rgb; // defualt
            if (colorFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb)
            {
                glFormat = OpenTK.Graphics.OpenGL.PixelFormat.Bgr;
            }
            else if (colorFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                glFormat = OpenTK.Graphics.OpenGL.PixelFormat.Bgra;
            }

            return glFormat;
        }


        /// <summary>
        /// True once a texture name exists; Release and failed creation make it false.
        /// </summary>
        public bool IsReady()
        {
            return (mTexId != 0);
        }

        static void _BindTexture(UInt32 texId)
        {
            // Turns on 2D texturing as well as binding, so later draws are textured.
            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, texId);
        }

        public void Bind()
        {
            _BindTexture(mTexId);

            // With no bitmap the format maps to Rgb, which selects Replace.
            _SetTexEnv(_GetGlPixelFormat(mBitmap != null ? mBitmap.PixelFormat : System.Drawing.Imaging.PixelFormat.Undefined));

            // Filter changes are sent here while this texture is bound, then the flag is cleared
            // so they are sent only once.
            if (DirtyOption)
            {
                ApplyOption();
                DirtyOption = false;
            }
        }

        public static void _UnBindTexture()
        {
            // Binds texture 0 so no texture stays attached, then switches 2D texturing off.
            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, 0);
            _DisableTexture();
        }

        public static void _DisableTexture()
        {
            GL.Disable(EnableCap.Texture2D);
        }

        public void Disable()
        {
            _DisableTexture();
        }

        static void DrawImageOnTexture(UInt32 texId, int x, int y, int w, int h,
            OpenTK.Graphics.OpenGL.PixelFormat pixelFormat, IntPtr pixels)
        {
            // Skips the upload when no texture was created.
            if (texId == 0)
                return;

            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, texId);

            GL.TexSubImage2D(
                TextureTarget.Texture2D,
                0,
                x, y, w, h,
                pixelFormat,
                PixelType.UnsignedByte,              // GL_UNSIGNED_BYTE,
                pixels);

            // Leaves 2D texturing disabled, although the texture stays bound.
            _DisableTexture();
        }

        // upload the locked bitmap pixels into the texture
        void UpdateTexture(BitmapData bmpBits)
        {
            // Uploads the full bitmap at offset 0,0, which matches the size allocated by
            // CreateTexture, in the GL format derived from the locked data.
            if (Bitmap != null)
                DrawImageOnTexture(mTexId, 0, 0, mBitmap.Width, mBitmap.Height,
                    _GetGlPixelFormat( bmpBits.PixelFormat ), bmpBits.Scan0);
        }
    }

}
