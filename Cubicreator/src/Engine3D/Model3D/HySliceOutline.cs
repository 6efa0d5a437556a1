using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using OpenTK.Graphics.OpenGL;

using Cubicreator.ThirdParty.Util;
using Cubicreator.ThirdParty.Platform;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// One closed outline of a slice, as x, y points in printer coordinates (mm).
    /// </summary>
    public class HyPolygon
    {
        float[] mData;

        public HyPolygon(float[] data)
        {
            mData = data;
        }

        public int Count { get { return mData.Length / 2; } }
        public float X(int i) { return mData[i * 2]; }
        public float Y(int i) { return mData[i * 2 + 1]; }

        /// <summary>
        /// Image points: scaled by ratio, with Y flipped so that model Y grows upward in an image
        /// of the given height.
        /// </summary>
        public Point[] GetPoints(float ratio, int width, int height)
        {
            Point[] points = new Point[Count];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new Point((int)(X(i) * ratio), height - (int)(Y(i) * ratio));
            }
            return points;
        }

        public RHVector3 GetCenterPoint()
        {
            float x = 0, y = 0;
            for (int i = 0; i < Count; i++)
            {
                x += X(i);
                y += Y(i);
            }
            return (Count > 0) ? new RHVector3(x / Count, y / Count, 0) : new RHVector3(0, 0, 0);
        }
    }

    public class HyPart
    {
        public List<HyPolygon> Polygons = new List<HyPolygon>();
    }

    public class HyLayer
    {
        public List<HyPart> Parts = new List<HyPart>();
        public float Z;
    }

    /// <summary>
    /// The layer outlines of a sliced model: layers of parts of polygons, read from the engine's
    /// pointer tree or from the tagged outline block of a data file. Layer i lies at height
    /// (i + 1) * layer thickness.
    /// </summary>
    public class HySliceOutline : IEnumerable<HyLayer>
    {
        List<HyLayer> mLayers = new List<HyLayer>();

        public void Clear()
        {
            mLayers.Clear();
        }

        /// <summary>
        /// Each engine polygon holds Size points of two floats (x, y).
        /// </summary>
        public unsafe bool GenerateData(HyCubiEngineApi._HyOutlines* pOutlines, float layerThickness)
        {
            Clear();
            if (pOutlines == null) return false;
            for (int l = 0; l < pOutlines->LayerSize; l++)
            {
                HyCubiEngineApi._HyLayer* pLayer = pOutlines->Layers[l];
                HyLayer oLayer = new HyLayer();
                oLayer.Z = (l + 1) * layerThickness;
                for (int p = 0; p < pLayer->PartSize; p++)
                {
                    HyCubiEngineApi._HyPart* pPart = pLayer->Parts[p];
                    HyPart oPart = new HyPart();
                    for (int g = 0; g < pPart->PolygonSize; g++)
                    {
                        HyCubiEngineApi._Polygon* pPolygon = pPart->Polygons[g];
                        float[] data = new float[pPolygon->Size * 2];
                        for (int i = 0; i < data.Length; i++) data[i] = pPolygon->Data[i];
                        oPart.Polygons.Add(new HyPolygon(data));
                    }
                    oLayer.Parts.Add(oPart);
                }
                mLayers.Add(oLayer);
            }
            return true;
        }

        /// <summary>
        /// Reads the items after HY_TAG_OUT_LINE_DATA: LAYER_SIZE (int), then per layer LAYER_DATA
        /// and PART_SIZE (int), per part PART_DATA and POLYGON_SIZE (int), per polygon
        /// POLYGON_DATA with x, y floats as payload. False when an item is out of place.
        /// </summary>
        public bool GenerateData(BinaryReader reader, float layerThickness)
        {
            Clear();
            int nLayers = ReadCount(reader, HyTagType.HY_TAG_LAYER_SIZE);
            for (int l = 0; l < nLayers; l++)
            {
                if (ReadTag(reader, HyTagType.HY_TAG_LAYER_DATA) < 0) return false;
                HyLayer oLayer = new HyLayer();
                oLayer.Z = (l + 1) * layerThickness;
                int nParts = ReadCount(reader, HyTagType.HY_TAG_PART_SIZE);
                for (int p = 0; p < nParts; p++)
                {
                    if (ReadTag(reader, HyTagType.HY_TAG_PART_DATA) < 0) return false;
                    HyPart oPart = new HyPart();
                    int nPolygons = ReadCount(reader, HyTagType.HY_TAG_POLYGON_SIZE);
                    for (int g = 0; g < nPolygons; g++)
                    {
                        int nBytes = ReadTag(reader, HyTagType.HY_TAG_POLYGON_DATA);
                        if (nBytes < 0) return false;
                        float[] data = new float[nBytes / sizeof(float)];
                        for (int i = 0; i < data.Length; i++) data[i] = reader.ReadSingle();
                        oPart.Polygons.Add(new HyPolygon(data));
                    }
                    if (nPolygons < 0) return false;
                    oLayer.Parts.Add(oPart);
                }
                if (nParts < 0) return false;
                mLayers.Add(oLayer);
            }
            return nLayers >= 0;
        }

        static int ReadTag(BinaryReader reader, HyTagType eTag)
        {
            HyTagType tag = (HyTagType)reader.ReadInt32();
            int nLength = reader.ReadInt32();
            return (tag == eTag) ? nLength : -1;
        }

        static int ReadCount(BinaryReader reader, HyTagType eTag)
        {
            return (ReadTag(reader, eTag) < 0) ? -1 : reader.ReadInt32();
        }

        /// <summary>
        /// Adds one hidden line model per layer (every polygon edge at the layer height; the engine
        /// gives bed coordinates), so that Hy3DView can show a layer by its index.
        /// </summary>
        public void MakePolygonData(Hy3DControl oControl, ref List<Hy3DModel> arrModels)
        {
            Hy3DColor color = new Hy3DColor(1.0f, 0.5f, 0.0f, 1.0f);
            foreach (HyLayer oLayer in mLayers)
            {
                List<float> vertices = new List<float>();
                foreach (HyPart oPart in oLayer.Parts)
                {
                    foreach (HyPolygon oPolygon in oPart.Polygons)
                    {
                        for (int i = 0; i < oPolygon.Count; i++)
                        {
                            int j = (i + 1) % oPolygon.Count;
                            vertices.AddRange(new float[] { oPolygon.X(i), oPolygon.Y(i), oLayer.Z, oPolygon.X(j), oPolygon.Y(j), oLayer.Z });
                        }
                    }
                }
                Hy3DModel oModel = new Hy3DModel(oControl, "slice_outline", Hy3DModel.NO_IDMODEL);
                oModel.Pickable = false;
                oModel.Visible = false;
                oModel.Mesh.ReceiveLight = false;
                oModel.Mesh.DrawMode = BeginMode.Lines;
                oModel.Mesh.SetVertices(vertices.ToArray());
                oModel.SetColor(color);
                arrModels.Add(oModel);
            }
        }

        public IEnumerator<HyLayer> GetEnumerator()
        {
            return mLayers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
