/*
 * Turns sliced layer outlines into one black-and-white raster image per layer, with the layer
 * index printed in the corner. Outlines come either from a file parsed by
 * HyGenerateUtil.GenerateOutline or from a model sliced through HyCubiEngineApi. Both public entry
 * points build a HySliceOutline and pass it to the private renderer, which scales each layer to a
 * fixed pixel width. Prepare is a separate helper that readies the folder at TEST_OUT_PATH and
 * does not interact with the rendering calls.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Cubicreator.UICore;
using Cubicreator.Engine3D.Model3D;

using Cubicreator.ThirdParty.Platform;
using Cubicreator.Engine3D;

namespace Cubicreator.ThirdParty.Util
{
    public class HyDlpSlicer
    {
        /// <summary>
        /// 만일 test out directory가 없으면, 생성한다.
        /// 만일 존재하면, 이전의 파일들을 지워준다.
        /// </summary>
        private static string TEST_OUT_PATH = @"c:\test";

        public HyDlpSlicer()
        {

        }

        public static void Prepare()
        {
            // Any I/O error is logged through HyTrace and swallowed, so callers get no signal that
            // the folder was not prepared. Only top-level files are deleted, because GetFiles
            // without a search option does not recurse. If one delete throws, the files after it
            // in the array are left in place.
            try
            {
                if (!Directory.Exists(TEST_OUT_PATH))
                {
                    Directory.CreateDirectory(TEST_OUT_PATH);
                }
                else
                {
                    string[] deletedFiles = Directory.GetFiles(TEST_OUT_PATH);
                    for (int i = 0; i < deletedFiles.Length; ++i)
                    {
                        File.Delete(deletedFiles[i]);
                    }
                }
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e);
            }

        }

        public static List<System.Drawing.Bitmap> GnerateCrossSelectionImage(string strPath, RHVector3 dimension, int destWidth)
        {
            // The layer thickness comes from the shared print settings. It is needed both to parse
            // the file and to build the images. A null outline, from a read error or from a file
            // with no outline block, is passed back to the caller as null rather than as an empty
            // list.
            float layerThickness = HyPrintSettingManager.GetInstance().LayerThickness;
            HySliceOutline oOutLineData = HyGenerateUtil.GenerateOutline(strPath, layerThickness);
            if (oOutLineData == null)
            {
                return null;
            }
            List<System.Drawing.Bitmap> arrImg = null;
            arrImg = GenerateCrossSectionImage(oOutLineData, dimension, destWidth, layerThickness);
            return arrImg;
        }

        public static unsafe List<System.Drawing.Bitmap> GenerateCrossSectionImage(HyCubiEngineApi.SimpleModel simpleModel, RHVector3 dimension, int destWidth)
        {
            // The engine call must run first: it receives simpleModel by reference, and the next
            // lines read OutLines and layerThickness from it to build the outline data.
            HyCubiEngineApi.DoSliceAndOutlineData(ref simpleModel, -1, true, true, false);
            List<Bitmap> arrImg = null;
            HySliceOutline oOutLineData = new HySliceOutline();
            oOutLineData.GenerateData(simpleModel.OutLines,simpleModel.layerThickness);
            arrImg = GenerateCrossSectionImage(oOutLineData, dimension, destWidth, simpleModel.layerThickness);

            return arrImg;
        }

        private static List<System.Drawing.Bitmap> GenerateCrossSectionImage(HySliceOutline oOutLineData, RHVector3 dimension, int destWidth, float layerThickness)
        {
            // The four flags are fixed here, so only the white fill and the red layer label are
            // produced. The outline-drawing and centre-marker branches below run only if these
            // values are changed.
            bool isDisplayString = true;
            bool isExportOutLine = false;
            bool isExportFilled = true;
            bool bDisplayCenterPoint = false;

            Pen[] arrPen = new Pen[10];
            arrPen[0] = new Pen(Color.FromArgb(255, 200, 0, 0));
            arrPen[1] = new Pen(Color.FromArgb(255, 200, 120, 0));
            arrPen[2] = new Pen(Color.FromArgb(255, 200, 0, 120));
            arrPen[3] = new Pen(Color.FromArgb(255, 0, 200, 0));
            arrPen[4] = new Pen(Color.FromArgb(255, 0, 0, 200));
            arrPen[5] = new Pen(Color.FromArgb(255, 150, 70, 60));
            arrPen[6] = new Pen(Color.FromArgb(255, 250, 30, 200));
            arrPen[7] = new Pen(Color.FromArgb(255, 120, 170, 180));
            arrPen[8] = new Pen(Color.FromArgb(255, 45, 160, 47));
            arrPen[9] = new Pen(Color.FromArgb(255, 40, 0, 250));

            // The scale maps the model's X extent to destWidth pixels and keeps the aspect ratio
            // for Y. For example, a dimension of 120 × 68 with destWidth 1920 gives ratio 16 and a
            // 1920 × 1088 image.
            float ratio = destWidth / dimension.X;
            int nWidth = (int)(dimension.X * ratio);
            int nHeight = (int)(dimension.Y * ratio);
            List<Bitmap> arrBitmap = new List<Bitmap>();
            Rectangle rect = new System.Drawing.Rectangle(0, 0, nWidth, nHeight);
            SolidBrush brushBlackColor = new SolidBrush(System.Drawing.Color.Black);
            SolidBrush brushWhiteColor = new SolidBrush(System.Drawing.Color.White);

            SolidBrush brushYellowColor = new SolidBrush(System.Drawing.Color.Yellow);
            int nLayer = 0;

            Bitmap bitmap;
            Graphics graph;
            Font font;
            GraphicsPath path;
            List<Point[]> listOutLine;
            int i, j;
            HyPart oPart;
            HyPolygon oOutLine;
            Point[] points;
            RHVector3 vecCenter;
            int c;
            // Each HyLayer, in enumeration order, yields one new 32-bit ARGB bitmap of the same
            // size. Every returned bitmap is the caller's to keep and dispose.
            foreach (HyLayer oOutLine2 in oOutLineData)
            {
                bitmap = new Bitmap(nWidth, nHeight, PixelFormat.Format32bppArgb);
                graph = Graphics.FromImage(bitmap);

                // The whole image is painted black first, so everything outside the filled shape
                // stays black.
                graph.FillRectangle(brushBlackColor, rect);
                if (isDisplayString)
                {
                    font = new Font("Malgun Gothic", 8f, FontStyle.Bold);
                    graph.DrawString(nLayer.ToString(), font,Brushes.Red, new PointF(10f, 10f));
                }
                // nLayer starts at 0, so the label is the layer's zero-based position in
                // oOutLineData.
                ++nLayer;

                // Antialiasing is turned on after the label is drawn. It affects the fill and
                // outline drawing that follow.
                graph.SmoothingMode = SmoothingMode.AntiAlias;

                // A fresh path is built for each layer. It collects every polygon of every part as
                // its own closed figure. GraphicsPath fills with the alternate rule by default, so
                // a polygon that lies inside another one, such as a hole, is left black.
                path = new GraphicsPath();
                listOutLine = new List<Point[]>();
                for (i = 0; i < oOutLine2.Parts.Count; ++i)
                {
                    oPart = oOutLine2.Parts[i];

                    for (j = 0; j < oPart.Polygons.Count; ++j)
                    {
                        oOutLine = oPart.Polygons[j];
                        points = oOutLine.GetPoints(ratio, nWidth, nHeight);
                        if (isExportOutLine)
                        {
                            listOutLine.Add(points);
                            if (bDisplayCenterPoint)
                            {
                                // The centre is scaled by the same ratio as the points. Y is
                                // flipped because bitmap rows grow downward. The marker is a 4 × 4
                                // square centred on that point.
                                vecCenter = oOutLine.GetCenterPoint();
                                vecCenter.MulInternal(ratio);
                                vecCenter.Y = nHeight - vecCenter.Y;
                                graph.FillRectangle(brushYellowColor, new Rectangle((int)vecCenter.X - 2, (int)vecCenter.Y - 2, 4, 4));
                            }
                        }

                        if (isExportFilled)
                        {
                            // With tension 0, AddClosedCurve joins the points with straight
                            // segments, so the figure follows the polygon exactly instead of a
                            // smoothed spline.
                            path.AddClosedCurve(points, 0f);
                        }
                    }
                }

                if (isExportFilled)
                {
                    graph.FillPath(brushWhiteColor, path);
                }

                if (isExportOutLine)
                {
                    for (c = 0; c < listOutLine.Count; ++c)
                    {
                        // The pens cycle every ten outlines, so outline 12 is drawn with
                        // arrPen[2].
                        graph.DrawPolygon(arrPen[c % 10], listOutLine[c]);
                    }
                }

                // Only the Graphics object is released here. The bitmap stays open because it is
                // returned in the list.
                graph.Dispose();
                arrBitmap.Add(bitmap);
            }

            brushBlackColor.Dispose();
            brushWhiteColor.Dispose();

            return arrBitmap;
        }
    }
}
