/*
 * Copies a bitmap's pixels into a flat, row-major list of Color so that code can read and change
 * pixels by x and y without GDI+ calls, then writes the list back into a bitmap. LoadBitmapData
 * locks the bitmap, copies its raw bytes and decodes 3- or 4-byte pixels stored in blue, green,
 * red (alpha) order. SaveBitmapData encodes the list back in that same order. GetPixel and
 * SetPixel use the width recorded by the last LoadBitmapData, so the parameterless constructor
 * leaves them unusable until a load. SaveBitmapData lays the list out using the target bitmap's
 * width, so the target should match the loaded size.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Cubicreator.ThirdParty.Util
{
    public class HyBitmapData
    {
        List<Color> m_arclBitmapDataList;
        int m_nImageWidth;
        int m_nImageHeight;
        int m_SizeOfPixelFormat;
        PixelFormat m_PixelFormat;
        public List<Color> BitmapData
        {
            get { return m_arclBitmapDataList; }
            set { m_arclBitmapDataList = value; }
        }

        public PixelFormat ImagePixelFormat
        {
            get { return m_PixelFormat; }
            set { m_PixelFormat = value; }
        }

        public HyBitmapData()
        {
            m_arclBitmapDataList = new List<Color>();
        }
        public HyBitmapData(Bitmap bitmap)
        {
            LoadBitmapData(bitmap);
        }

        public void LoadBitmapData(Bitmap bitmap)
        {
            m_arclBitmapDataList = new List<Color>();
            m_nImageWidth = bitmap.Width;
            m_nImageHeight = bitmap.Height;
            Color color = Color.Empty;
            // Bytes per pixel: 24bpp gives 3 and 32bpp gives 4; anything else (8bpp gives 1) falls
            // to the default branch below.
            m_SizeOfPixelFormat = (Image.GetPixelFormatSize(bitmap.PixelFormat)) / 8;

            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            m_PixelFormat = bitmap.PixelFormat;
            
            // Stride is the byte length of one row including padding, so rows are addressed by
            // stride, not by width times pixel size. For example, a 5-pixel-wide 24bpp row holds
            // 15 bytes of pixels in a 16-byte stride.
            int nByteCount = bitmapData.Stride * bitmap.Height;
            byte[] arrInputData = new byte[nByteCount];
            Marshal.Copy(bitmapData.Scan0, arrInputData, 0, nByteCount);

            int nWidth = bitmap.Width;
            int nHeight = bitmap.Height;
            for (int i = 0; i < nHeight; i++)
            {
                for (int j = 0; j < nWidth; j++)
                {
                    // With stride 16 and 3 bytes per pixel, row 2, column 3 starts at 2*16 + 3*3 =
                    // 41.
                    int nPixelIndex = (i * bitmapData.Stride) + (j * m_SizeOfPixelFormat);
                    switch (m_SizeOfPixelFormat)
                    {
                        case 3:
                            {
                                // 24bpp pixels have no alpha byte, so alpha is fixed at 255.
                                color = Color.FromArgb(255,
                                                        arrInputData[nPixelIndex + 2],
                                                        arrInputData[nPixelIndex + 1],
                                                        arrInputData[nPixelIndex]);

                            }
                            break;
                        case 4:

                            {
                                color = Color.FromArgb(arrInputData[nPixelIndex + 3],
                                                        arrInputData[nPixelIndex + 2],
                                                        arrInputData[nPixelIndex + 1],
                                                        arrInputData[nPixelIndex]);
                            }
                            break;
                        // Color is not reassigned here, so in an unsupported format every pixel
                        // repeats the last decoded value, which is Color.Empty from the start.
                        default:
                            {
                                break;
                            }
                    }
                    m_arclBitmapDataList.Add(color);
                }
            }
            bitmap.UnlockBits(bitmapData);
        }
        public void SaveBitmapData(Bitmap bitmap)
        {
            Color color = Color.Empty;
            m_SizeOfPixelFormat = (Image.GetPixelFormatSize(bitmap.PixelFormat)) / 8;

            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);

            int nByteCount = bitmapData.Stride * bitmap.Height;
            // The buffer starts zeroed and is never filled from the bitmap, so row padding and any
            // pixels past the list's count are written as zero.
            byte[] arrInputData = new byte[nByteCount];

            for (int i = 0, nCount = m_arclBitmapDataList.Count; i < nCount; i++)
            {
                color = m_arclBitmapDataList[i];

                // The list index becomes row i / width and column i % width: with width 10, i = 23
                // is row 2, column 3.
                int nPixelIndex = (i / bitmap.Width) * bitmapData.Stride + (i % bitmap.Width) * m_SizeOfPixelFormat;

                switch (m_SizeOfPixelFormat)
                {
                    // The alpha of the stored color is discarded for 24bpp targets.
                    case 3:
                        {
                            arrInputData[nPixelIndex + 2] = color.R;
                            arrInputData[nPixelIndex + 1] = color.G;
                            arrInputData[nPixelIndex] = color.B;

                        }
                        break;
                    case 4:

                        {
                            arrInputData[nPixelIndex + 3] = color.A;
                            arrInputData[nPixelIndex + 2] = color.R;
                            arrInputData[nPixelIndex + 1] = color.G;
                            arrInputData[nPixelIndex] = color.B;
                        }
                        break;
                    default:
                        {
                            break;
                        }
                }

            }

            Marshal.Copy(arrInputData, 0, bitmapData.Scan0, nByteCount);
            bitmap.UnlockBits(bitmapData);
        }

        public Color GetPixel(int x, int y)
        {
            // Row-major index: with width 10, (3, 2) is entry 23. Coordinates are checked only
            // against the list's length, so an x past the width reads into the next row.
            return m_arclBitmapDataList[x + y * m_nImageWidth];
        }

        public void SetPixel(int x, int y, Color cl)
        {
            m_arclBitmapDataList[x + y * m_nImageWidth] = cl;
        }
    }
}
