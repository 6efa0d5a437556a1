/*
 * Samples a cubic Bézier curve into a table of points and answers two queries on it: the y value
 * for a given x, used as an easing curve, and the point at a parameter t. Control points come in
 * groups of three; setCtrlPoints copies them, allocates m_nSamples table entries per segment
 * between consecutive groups and fills them through makeCurve and MakeCubicBezierEx. The
 * constructor loads template 1, so a new solver already holds a 20-sample curve from (0,0) to
 * (1,1).
 */
using System;
using Cubicreator.Engine3D.Model3D;

namespace Cubicreator.Engine3D.MotionSystem
{
    public class HyCurveSolver
    {
        /// <summary>
        /// Sampled points in order of increasing parameter; getYValueOfCurve and getVectorOnCurve
        /// read only this table.
        /// </summary>
        private RHVector3[] m_curveSamples;
        private RHVector3[] m_ctrlPoints;
        /// <summary>
        /// Samples per segment; a new value takes effect only on the next setCtrlPoints call.
        /// </summary>
        private int m_nSamples = 20;

        internal HyCurveSolver()
        {
            this.setCurveType(1);
        }

        /// <summary>
        /// Array.Clone copies the arrays but not the vectors, so the clone shares its RHVector3
        /// objects with this solver.
        /// </summary>
        protected HyCurveSolver clone()
        {
            return new HyCurveSolver()
            {
                m_curveSamples = m_curveSamples.Clone() as RHVector3[],
                m_ctrlPoints = m_ctrlPoints.Clone() as RHVector3[],
                m_nSamples = m_nSamples
            };
        }

        protected static double dbl(double x)
        {
            return x * x;
        }

        protected static double triple(double x)
        {
            return x * x * x;
        }

        protected static double cubicBezier(double p0, double p1, double p2, double p3, double t)
        {
            // Bernstein form of a cubic Bézier in one coordinate: t = 0 gives p0, t = 1 gives p3,
            // and t = 0.5 gives (p0 + 3p1 + 3p2 + p3) / 8.
            return p0 * triple(1 - t) + p1 * (3 * t * dbl(1 - t)) + p2 * (3 * dbl(t) * (1 - t)) + p3 * triple(t);
        }

        protected static void MakeCubicBezierEx(RHVector3[] pv4, RHVector3[] outVec, int startIndex, int num)
        {
            if (pv4 == null || outVec == null)
                return;
            // num samples span t = 0 to 1 in num - 1 steps, so both end points are included; num =
            // 20 gives a step of 1/19. outVec must already hold non-null vectors from startIndex
            // to startIndex + num - 1.
            float dIncrement = 1.0f / (num - 1);
            float t = 0;
            for (int i = 0; i < num; i++)
            {
                outVec[startIndex + i].X = (float)cubicBezier(pv4[0].X, pv4[1].X, pv4[2].X, pv4[3].X, t);
                outVec[startIndex + i].Y = (float)cubicBezier(pv4[0].Y, pv4[1].Y, pv4[2].Y, pv4[3].Y, t);
                outVec[startIndex + i].Z = (float)cubicBezier(pv4[0].Z, pv4[1].Z, pv4[2].Z, pv4[3].Z, t);
                t += dIncrement;
            }
        }

        protected static void makeCurve(RHVector3[] ctrlPoints, RHVector3[] bufCtrlPoints, RHVector3[] bufCurveTable, int sizePerCurve)
        {
            int ctrlPointCount = ctrlPoints.Length;
            if (ctrlPointCount == 0)
                return;
            // Segment i starts at the third point of group i, uses the second point of group i and
            // the first point of group i + 1 as handles, and ends at the third point of group i +
            // 1. With the type 1 template that is (0,0), handles (0.41,0.08) and (0.04,0.99),
            // ending at (1,1).
            int curveCount = ctrlPointCount / 3;
            RHVector3[] v = new RHVector3[4];
            for (int i = 0; i < curveCount - 1; i++)
            {
                v[0] = ctrlPoints[i * 3 + 2];
                v[1] = ctrlPoints[i * 3 + 1];
                v[2] = ctrlPoints[(i + 1) * 3 + 0];
                v[3] = ctrlPoints[(i + 1) * 3 + 2];
                MakeCubicBezierEx(v, bufCurveTable, i * sizePerCurve, sizePerCurve);
            }
        }

        /// <summary>
        /// Finds y for x by linear interpolation between the two samples whose x values bracket it.
        /// The search starts at index x * length - 1 and walks up or down, and an exact x match
        /// returns that sample's y. Example: with neighbours (0.4, 0.2) and (0.5, 0.4) and x =
        /// 0.45, the gap is half of the 0.1 span, so y = 0.2 + 0.2 * 0.5 = 0.3. Sample x values
        /// must rise along the table.
        /// </summary>
        protected static float solveYValueFromCurve(RHVector3[] table, float x)
        {
            if (table == null)
                return 0;
            int m_nSamples = table.Length;
            var l = (int)(x * (float)m_nSamples - 1);
            var l1 = l;
            var l2 = l;
            if (x == 0)
            {
                return table[0].Y;
            }
            if (table[l].X < x)
            {
                for (; l < m_nSamples; ++l)
                {
                    if (table[l].X == x)
                    {
                        return table[l].Y;
                    }
                    if (table[l].X > x)
                    {
                        l2 = l;
                        break;
                    }
                }
            }
            else if (table[l].X > x)
            {
                for (; l >= 0; --l)
                {
                    if (table[l].X < x)
                    {
                        l2 = l + 1;
                        break;
                    }
                    if (table[l].X == x)
                    {
                        return table[l].Y;
                    }
                }
            }
            else
            {
                return table[l].Y;
            }
            l1 = l2 - 1;
            if (l2 == l1)
            {
                return table[l2].Y;
            }
            RHVector3 v3 = table[l2].Sub(table[l1]);
            var xgap = x - table[l1].X;

            var percent = xgap / v3.X;
            var yvalue = table[l1].Y + v3.Y * percent;
            return yvalue;
        }

        /// <summary>
        /// Maps t to position t * length in the table and blends the two nearest samples by the
        /// fractional part. With 20 samples, t = 0.525 lands halfway between samples 10 and 11;
        /// positions past the end return the last sample.
        /// </summary>
        protected static RHVector3 getVectorAtTFromSamples(RHVector3[] samples, double t)
        {
            RHVector3 vec = new RHVector3();
            if (samples == null)
            {
                return vec;
            }

            int len = samples.Length;
            int lastIndex = len - 1;
            int index = (int)(t * len);

            float inc = (float)t * len;
            float rst = inc - index;

            if (index > lastIndex)
            {
                index = lastIndex;
            }

            if ((rst == 0) || (index == lastIndex))
            {
                return samples[index];
            }

            int im11 = index + 1;
            float minus = 1 - rst;

            vec = (samples[index].Mul(minus)).Add(samples[im11].Mul(rst));
            return vec;
        }

        protected void setCtrlPoints(object[] ctrlPoints)
        {
            int ctrlPointCount = ctrlPoints.Length;
            if (ctrlPointCount == 0)
                return;
            int curveCount = ctrlPointCount / 3;

            m_ctrlPoints = new RHVector3[ctrlPointCount];
            for (int i = 0; i < ctrlPointCount; i++)
            {
                m_ctrlPoints[i] = new RHVector3((RHVector3)ctrlPoints[i]);
            }

            // One segment fewer than the number of groups: six control points form two groups and
            // give one segment of m_nSamples entries.
            int curveTableLength = (curveCount - 1) * m_nSamples;
            m_curveSamples = new RHVector3[curveTableLength];
            for (int i = 0; i < curveTableLength; i++)
            {
                m_curveSamples[i] = new RHVector3();
            }
            makeCurve(m_ctrlPoints, m_ctrlPoints, m_curveSamples, m_nSamples);
        }

        protected void setCtrlPoints4(RHVector3 p0, RHVector3 p1, RHVector3 p2, RHVector3 p3)
        {
            // The six-point buffer is laid out so makeCurve's single segment uses p0 as start, p1
            // and p2 as handles and p3 as end.
            RHVector3[] buf = new RHVector3[6];
            buf[0] = p0;
            buf[1] = p1;
            buf[2] = p0;
            buf[3] = p2;
            buf[4] = p3;
            buf[5] = p3;
            this.setCtrlPoints(buf);
        }

        protected void setCurveType(int type)
        {
            var points = new System.Collections.Generic.List<RHVector3>();
            getCurveTemplate(points, type);
            this.setCtrlPoints(points.ToArray());
        }

        public float getYValueOfCurve(float x)
        {
            RHVector3[] table = this.getCurveSamples();
            // x above 1 is clamped to 1 before the lookup.
            float yValue = solveYValueFromCurve(table, Math.Min(1.0f, x));
            return yValue;
        }

        public RHVector3 getVectorOnCurve(double t)
        {
            RHVector3[] table = this.getCurveSamples();
            return getVectorAtTFromSamples(table, t);
        }

        protected static void getCurveTemplate(System.Collections.Generic.List<RHVector3> list, int type)
        {
            switch (type)
            {
                // Type 0 puts both handles on the end points, so the curve is the straight line y
                // = x. Other type values add no points, and setCtrlPoints then returns without
                // changing the curve.
                case 0:
                    {
                        list.Add(new RHVector3(0, 0, 0));
                        list.Add(new RHVector3(0, 0, 0));
                        list.Add(new RHVector3(0, 0, 0));
                        list.Add(new RHVector3(1, 1, 0));
                        list.Add(new RHVector3(1, 1, 0));
                        list.Add(new RHVector3(1, 1, 0));
                    }
                    break;
                case 1:
                    {
                        list.Add(new RHVector3(0, 0, 0));
                        list.Add(new RHVector3(0.41f, 0.08f, 0));
                        list.Add(new RHVector3(0.0f, 0.0f, 0));
                        list.Add(new RHVector3(0.04f, 0.99f, 0));
                        list.Add(new RHVector3(1, 1, 0));
                        list.Add(new RHVector3(1, 1, 0));
                    }
                    break;
            }
        }

        protected int getNSamplesPerCurve()
        {
            return m_nSamples;
        }

        protected void setNSamplePerCurve(int n)
        {
            m_nSamples = n;
        }

        protected RHVector3[] getCurveSamples()
        {
            return m_curveSamples;
        }

        protected RHVector3[] getCtrlPoints()
        {
            return m_ctrlPoints;
        }

    }
}
