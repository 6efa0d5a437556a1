/*
 * Plots bed and extruder temperatures, both measured and target, against elapsed seconds in a
 * WinForms control that draws into an off-screen bitmap and only copies that bitmap in OnPaint.
 * OnResize rebuilds the bitmap and the layout rectangles, then RefreshContent clears the bitmap,
 * draws the border and runs the drawing steps in a fixed order. DrawTemperature sets GridHeight
 * and the vertical tick list, DrawTimeLine derives GridWidth from GridHeight and fills the
 * horizontal tick list, and DrawGrid and DrawGraph read both lists. Samples arrive through
 * RefreshGraph or AddGraphData into a list that is locked on every access. The scroll bar moves
 * BaseTime in whole TimeStep columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cubicreator.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>温度グラフクラスです</summary>
    public class HyTempGraphic : UserControl
    {
        /// <summary>
        /// Raised when the visible window moves, with the new start second, seconds per column,
        /// last visible second and MaxTime.
        /// </summary>
        public delegate void BaseTimeChange(object sender, int nBaseTime, int nTimeStep, int nVisibleMaxTime, int nMaxTime);
        public event HyTempGraphic.BaseTimeChange EventBaseTimeChange;

        //----------------------------------.
        // Public

        /// <summary>経過時間の最大値</summary>
        public int MaxTime
        {
            get
            {
                return m_MaxTime;
            }
            // Setting the value recomputes the scroll range straight away through CalcScroll.
            set
            {
                m_MaxTime = value;
                CalcScroll();
            }
        }
        /// <summary>
        /// CalcScroll can enlarge this field by half again without going through the MaxTime
        /// setter.
        /// </summary>
        private int m_MaxTime = 0;

        /// <summary>表示領域の経過時間の最大値</summary>
        private int VisibleMaxTime { get; set; }

        /// <summary>経過時間のステップ(秒)</summary>
        public int TimeStep { get; set; }

        /// <summary>表示領域の経過時間の開始位置</summary>
        public int BaseTime { get; set; }

        /// <summary>Z軸の最大高さ(mm)</summary>
        private float Z_AXIS_MAX { get; set; }

        //----------------------------------.
        // Private

        private Bitmap m_Bitmap = null;
        private Font m_Font = null;
        private Font m_NumberFont = null;
        private Brush m_FontBrush = null;
        private Brush m_GraphBrush = null;
        /// <summary>
        /// Filled only by DrawLayerHeight and read only by ZAxisToPoint; index 0 is the zero-height
        /// line.
        /// </summary>
        private List<HyPointF> m_ArrPositionZ;	//Z軸に対する座標
        /// <summary>
        /// Filled by DrawTemperature on each redraw; index 0 lies on the graph bottom and is the
        /// zero-degree origin for TemperatureToPoint.
        /// </summary>
        private List<HyPointF> m_ArrPositionV;	//温度に対する座標
        /// <summary>
        /// Filled by DrawTimeLine on each redraw; index 0 lies on the graph's left edge and matches
        /// BaseTime.
        /// </summary>
        private List<HyPointF> m_ArrPositionH;	//時間に対する座標
        /// <summary>
        /// DrawGraph stops at the first sample past the visible end, so samples are expected in
        /// ascending Elapsed order.
        /// </summary>
        private List<HyFrmPrintMonitor.HyPrintMonitorData> m_ArrMonitorData = null;
        private Rectangle m_DrawArea;
        private Rectangle m_GraphArea;
        private Rectangle m_TempArea;
        private Rectangle m_TimeArea;
        private Rectangle m_BorderRect;

        /// <summary>
        /// Pixel offsets used by UpdateLayout and the label placement in the drawing methods.
        /// </summary>
        private int DRAWING_MARGINE = 3;                 //描画領域のマージン
        private int BORDER_MARGINE = 10;                 //外枠線のマージン
        private int GRAPH_MARGINE = 10;                  //グラフ領域のマージン
        private int DRAWING_TEMPERATURE_EDGE_MARGINE = 18;//温度とZ軸の一番上のマージン
        private int DRAWING_TIME_EDGE_MARGINE = 3;      //時間線の一番上のマージン
        private int TIME_AREA_HEIGHT = 40;               //時間領域の高さ

        /// <summary>ベッド温度の色</summary>
        static public Color COLOR_BED = Color.FromArgb(44, 44, 212);

        /// <summary>ベッド温度・目標値の色</summary>
        static public Color COLOR_BED_TARGET = Color.FromArgb(114, 71, 219);

        /// <summary>押し出し部温度の色</summary>
        static public Color COLOR_EXTRUDE = Color.FromArgb(194, 41, 41);

        /// <summary>押し出し部温度・目標値の色</summary>
        static public Color COLOR_EXTRUDE_TARGET = Color.FromArgb(171, 128, 44);
        static public Color COLOR_Z_AXIS = Color.Yellow;
        /// <summary>
        /// Width in pixels of the label column to the left of the graph.
        /// </summary>
        static public int TEMP_AREA_WIDTH = 60;
        /// <summary>
        /// With TEMP_MAX 300 this gives 6 bands and 7 labels, 0 through 300.
        /// </summary>
        static private float TEMP_STEP = 50;    //温度メモリの表示単位
        static private float ZAXIS_STEP = 100;  //Z軸の表示間隔(mm)

        static public float TEMP_MIN = 0;   //温度軸の最小値
        static public float TEMP_MAX = 300; //温度軸の最大値

        /// <summary>
        /// Colour the whole bitmap is cleared to before each redraw.
        /// </summary>
        Color m_BackColor = Color.Transparent;
        float m_FontSize = 9;           //グラフ描画の数値部分のサイズ


        /// <summary>グリッドの幅</summary>
        private float GridWidth { get; set; }

        /// <summary>グリッドの高さ（１００度）</summary>
        private float GridHeight { get; set; }

        /// <summary>グリッドの高さ（Ｚ軸１００）</summary>
        private float ZAxisHeight { get; set; }

        //----------------------------------.
        // Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel m_PanelComment;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label m_lbTemperature;
        private System.Windows.Forms.Panel CommentBedColor;
        private System.Windows.Forms.Panel CommentBedTargetColor;
        private System.Windows.Forms.Panel CommentExtrudeColor;
        private System.Windows.Forms.Panel CommentExtrudeTargetColor;
        private System.Windows.Forms.Label m_lbExtrideTarget;
        private System.Windows.Forms.Label m_lbExtrude;
        private System.Windows.Forms.Label m_lbBedTarget;
        private System.Windows.Forms.Label m_lbBed;
        private HyScrollBar m_TimeScroll;
        private System.Windows.Forms.Panel m_panelDrawArea;
        private System.Windows.Forms.Label m_lbTimeLine;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;


        /// <summary>
        /// InitializeComponent must run first, because InitializeMember subscribes to m_TimeScroll
        /// and UpdateTheme sets fonts on the labels it creates; UpdateTheme also supplies the fonts
        /// and brushes that RefreshContent requires.
        /// </summary>
        public HyTempGraphic()
        {
            InitializeComponent();

            InitializeMember();
            InitializeControlStyle();

            UpdateTheme();
        }

        private void InitializeMember()
        {
            // Default TimeStep of 60 makes each grid column one minute.
            Z_AXIS_MAX = 210;
            BaseTime = 0;
            TimeStep = 60;

            m_ArrPositionZ = new List<HyPointF>();
            m_ArrPositionV = new List<HyPointF>();
            m_ArrPositionH = new List<HyPointF>();
            m_ArrMonitorData = new List<HyFrmPrintMonitor.HyPrintMonitorData>();

            // The scroll bar is the only thing that moves BaseTime apart from RefreshGraph.
            m_TimeScroll.EventScrollValueChanged += this.OnScrollValueChanged;
        }

        /// <summary>
        /// All drawing goes into m_Bitmap; before the first resize with a positive size there is
        /// nothing to copy, so nothing is painted.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics; // not disposed here: Mono paints a transparent child's background with it after this
            {
                if (m_Bitmap != null)
                {
                    graphics.DrawImage(m_Bitmap, 0, 0);
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // 背景描画しない（ちらつき防止のため）
        }

        /// <summary>
        /// 温度グラフのコンテンツを更新します。
        /// </summary>
        private void RefreshContent_TempGraphic()
        {
            // Order matters: DrawTimeLine needs the GridHeight set by DrawTemperature, and
            // DrawGrid and DrawGraph need both tick lists plus the VisibleMaxTime that
            // DrawTimeLine recomputes. Exceptions are logged and swallowed, so a failed draw
            // leaves a partly drawn bitmap.
            try
            {
                using (Graphics graphics = Graphics.FromImage(m_Bitmap))
                {
                    DrawTemperature(graphics);
                    DrawTimeLine(graphics);
                    DrawGrid(graphics);
                    DrawGraph(graphics);
                }
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }

        /// <summary>
        /// グラフのコンテンツを更新します。
        /// </summary>
        private void RefreshContent()
        {
            // The bitmap exists only after OnResize has run with a positive size.
            if (m_Bitmap == null)
            {
                return;
            }
            // UpdateTheme sets these; they are checked before any drawing uses them.
            if (m_Font == null || m_FontBrush == null || m_GraphBrush == null)
            {
                return;
            }
            // Clearing and the border use their own Graphics, which is disposed before
            // RefreshContent_TempGraphic opens a second one on the same bitmap.
            using (Graphics graphics = Graphics.FromImage(m_Bitmap))
            {
                graphics.Clear(m_BackColor);
                DrawBorderLine(graphics);
            }
            RefreshContent_TempGraphic();
        }


        /// <summary>
        /// 外部境界線を描画します。
        /// </summary>
        private void DrawBorderLine(Graphics oGraphic)
        {
            //Draw Border line
            using (Pen pen = new Pen(m_FontBrush, 2))
            {
                oGraphic.DrawRectangle(pen, m_BorderRect);
            }
        }

        /// <summary>
        /// 温度を描画します。
        /// </summary>
        private void DrawTemperature(Graphics oGraphic)
        {
            // Offset that moves each tick from its label position onto its grid line.
            float nBaseY = 0;
            // 前の情報を初期化しておく
            m_ArrPositionV.Clear();

            // グリッドの数（100放消費）
            float nItemCount = TEMP_MAX / TEMP_STEP;

            // グリッドの高さ(温度)
            // 100℃当たりの高さ
            GridHeight = m_GraphArea.Height / nItemCount;

            // Labels are right-aligned to the label column's right edge, with fTy as their top.
            StringFormat oStringFormat = new StringFormat();
            oStringFormat.Alignment = StringAlignment.Far;
            oStringFormat.LineAlignment = StringAlignment.Near;

            // Example with a 319 px graph height: GridHeight is 319/6, about 53.2, and i runs 0 to
            // 6, so the stored ticks sit at Bottom, Bottom-53.2, ... up to Bottom-319, the top
            // edge.
            for (int i = 0; i <= (int)nItemCount; i++)
            {
                string szText = (TEMP_MIN + i * TEMP_STEP).ToString();
                var fTx = m_TempArea.Right;
                var fTy = m_TempArea.Bottom - GridHeight * i - DRAWING_TEMPERATURE_EDGE_MARGINE;

                if (i == 0)
                {
                    // Set once at i = 0; it makes every stored Y equal GraphArea.Bottom -
                    // GridHeight*i, because the label column's bottom is 10 px below the graph's
                    // bottom.
                    nBaseY = m_GraphArea.Bottom - fTy;
                }

                HyPointF oPoint = new HyPointF(fTx, fTy + nBaseY);
                // Even indices, which are 0, 100, 200 and 300 degrees, get thick grid lines.
                if (i % 2 == 0)
                {
                    oPoint.IsBasePoint = true;
                }

                m_ArrPositionV.Add(oPoint);

                // The label uses the unshifted fTy, so its top is 8 px above its line (18 edge
                // margin minus the 10 px graph margin).
                oGraphic.DrawString(szText, m_NumberFont, m_FontBrush, fTx, fTy, oStringFormat);
            }
        }

        /// <summary>
        /// Z軸の高さを描画する
        /// </summary>
        /// <param name="oGraphic"></param>
        private void DrawLayerHeight(Graphics oGraphic)
        {
            // Offset that moves the Z ticks onto the graph's bottom-based scale.
            float nBaseY = 0;

            // 前の情報を初期化しておく
            m_ArrPositionZ.Clear();

            // グリッドの数（１００単位）
            float nItemCount = Z_AXIS_MAX / ZAXIS_STEP;

            // グリッドの高さ(Z軸)
            // １００mm当たりの高さ
            ZAxisHeight = (m_TempArea.Height - DRAWING_MARGINE) / nItemCount;

            StringFormat oStringFormat = new StringFormat();
            oStringFormat.Alignment = StringAlignment.Far;
            oStringFormat.LineAlignment = StringAlignment.Near;

            for (int i = 0; i <= (int)nItemCount; i++)
            {
                string szText = (0f + i * ZAXIS_STEP).ToString();
                // Z labels sit 30 px left of the temperature labels and are drawn in the bold font
                // and yellow.
                var fTx = m_TempArea.Right - 30;
                var fTy = m_TempArea.Bottom - ZAxisHeight * i - DRAWING_TEMPERATURE_EDGE_MARGINE;

                if (i == 0)
                {
                    nBaseY = m_GraphArea.Bottom - fTy;
                }

                HyPointF oPoint = new HyPointF(fTx, fTy + nBaseY);
                m_ArrPositionZ.Add(oPoint);

                using (Brush brush = new SolidBrush(COLOR_Z_AXIS))
                {
                    oGraphic.DrawString(szText, m_Font, brush, fTx, fTy, oStringFormat);
                }
            }
        }

        /// <summary>
        /// 時間目盛り線を描画します。
        /// </summary>
        private void DrawTimeLine(Graphics oGraphic)
        {
            // Offset that moves each time tick from its label position onto the graph's left edge.
            float nBaseX = 0;
            // 前の情報を初期化しておく
            m_ArrPositionH.Clear();

            // グリッドの幅は100放当たりの高さと同じにしておく(比例させる)
            GridWidth = GridHeight * 1.64f;

            // グリッドの数(時間)
            float nItemCount = m_GraphArea.Width / GridWidth;

            int nPrevMinute = 0;
            int nSecond = 0;

            for (int i = 0; i <= (int)nItemCount; i++)
            {
                // Column i stands for BaseTime + i * TimeStep seconds.
                nSecond = BaseTime + i * TimeStep;
                float fTx = m_TimeArea.Location.X + GridWidth * i - DRAWING_TIME_EDGE_MARGINE;
                float fTy = m_TimeArea.Top + DRAWING_MARGINE;

                if (i == 0)
                {
                    // GraphArea.Left is 10 px right of TimeArea's left edge, so labels start 13 px
                    // left of their lines.
                    nBaseX = m_GraphArea.Left - fTx;
                }

                HyPointF oPoint = new HyPointF(fTx + nBaseX, fTy);
                m_ArrPositionH.Add(oPoint);

                int nMod = nSecond % 60;
                int nMinute = nSecond / 60;
                int nHour = nMinute / 60;
                int nHourMinute = nMinute % 60;
                string sText = "";

                // Hours show as h:mm, for example 3720 s as 1:02; under an hour only the two-digit
                // minute shows, for example 300 s as 05.
                if (nHour > 0)
                {
                    sText = string.Format("{0}:{1:D2}", nHour, nHourMinute);
                }
                else
                {
                    sText = string.Format("{0:D2}", nHourMinute);
                }

                // Each minute is labelled once: with TimeStep 30 from 0, seconds 0 and 60 are
                // labelled and 30 and 90 are not; with TimeStep 60 every column is labelled.
                if ((nMinute > 0 && nPrevMinute != nMinute) || nMod == 0)
                {
                    // 前回の文字列と違う場合
                    oGraphic.DrawString(sText, m_NumberFont, m_FontBrush, fTx, fTy);
                }

                // A thick line marks each column whose minute count is a whole hour, so with
                // TimeStep 30 both 3600 and 3630 seconds qualify.
                if (nHourMinute == 0 && nHour > 0)
                {
                    oPoint.IsBasePoint = true;
                }

                nPrevMinute = nMinute;
            }

            // Refreshes VisibleMaxTime with the new GridWidth before DrawGraph uses it as its
            // cutoff.
            CalcVisibleTime();
        }


        /// <summary>
        /// 現在表示している時間の最大値を算出します。
        /// </summary>
        private void CalcVisibleTime()
        {
            float nItemCount = m_GraphArea.Width / GridWidth;
            // Counts fractional columns: 12.3 columns at TimeStep 60 from BaseTime 0 give
            // (int)738, so 738.
            VisibleMaxTime = (int)(BaseTime + nItemCount * TimeStep);
        }

        private void CalcScroll()
        {
            // A MaxTime of -1 leaves the scroll range as it was.
            if (this.MaxTime != -1)
            {
                CalcVisibleTime();

                // Seconds that lie beyond the visible span; for example MaxTime 600 with a span of
                // 738 gives -138.
                int nScrollMax = this.MaxTime - (this.VisibleMaxTime - this.BaseTime);
                if (nScrollMax < 0)
                {
                    // Writes the field, not the property, so the setter's CalcScroll is not run
                    // again; in the example MaxTime becomes 900 and the remainder 162. Only one
                    // enlargement is tried.
                    m_MaxTime = (int)(this.MaxTime * 1.5f);
                    nScrollMax = this.MaxTime - (this.VisibleMaxTime - this.BaseTime);
                }

                // Converts the remainder to whole columns plus one: 162 / 60 is 2.7, so the
                // maximum becomes 3.
                nScrollMax = (int)((float)nScrollMax / (float)this.TimeStep) + 1;

                m_TimeScroll.MaxValue = nScrollMax;
                m_TimeScroll.Invalidate();

            }
        }

        /// <summary>
        /// グリッド線を描画します。
        /// </summary>
        private void DrawGrid(Graphics oGraphic)
        {
            // The frame is 2 px; each stored tick then gets a full-width or full-height line, 2 px
            // for base points and 0.5 px otherwise.
            using (Pen pen = new Pen(m_GraphBrush, 2))
            {
                oGraphic.DrawRectangle(pen, this.m_GraphArea);
            }

            {
                float fLineWidth = 0.5f;
                for (int i = 0; i < m_ArrPositionV.Count; i++)
                {
                    HyPointF oPoint = m_ArrPositionV[i];
                    if (oPoint.IsBasePoint == true)
                    {
                        fLineWidth = 2;
                    }
                    else
                    {
                        fLineWidth = 0.5f;
                    }

                    PointF p1 = new PointF(this.m_GraphArea.Left, oPoint.Y);
                    PointF p2 = new PointF(this.m_GraphArea.Right, oPoint.Y);

                    using (Pen pen = new Pen(m_GraphBrush, fLineWidth))
                    {
                        oGraphic.DrawLine(pen, p1, p2);
                    }
                }

                for (int i = 0; i < m_ArrPositionH.Count; i++)
                {
                    HyPointF oPoint = m_ArrPositionH[i];
                    if (oPoint.IsBasePoint == true)
                    {
                        fLineWidth = 2;
                    }
                    else
                    {
                        fLineWidth = 0.5f;
                    }

                    PointF p1 = new PointF(oPoint.X, this.m_GraphArea.Bottom);
                    PointF p2 = new PointF(oPoint.X, this.m_GraphArea.Top);

                    using (Pen pen = new Pen(m_GraphBrush, fLineWidth))
                    {
                        oGraphic.DrawLine(pen, p1, p2);
                    }
                }
            }
        }

        /// <summary>
        /// グラフを描画します。
        /// </summary>
        private void DrawGraph(Graphics oGraphic)
        {
            // Same lock as ClearData, RefreshGraph and AddGraphData, so samples cannot be added or
            // cleared while they are read.
            lock (m_ArrMonitorData)
            {
                List<PointF> oPointsTargetExtrude = new List<PointF>();
                List<PointF> oPointsExtrude = new List<PointF>();

                List<PointF> oPointsTargetBed = new List<PointF>();
                List<PointF> oPointsBed = new List<PointF>();

                //ヌルヌルにします
                oGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                foreach (var oData in m_ArrMonitorData)
                {
                    // Samples before the window are skipped; the first one past VisibleMaxTime
                    // ends the loop.
                    if (oData.Elapsed < BaseTime)
                        continue;

                    if (oData.Elapsed > VisibleMaxTime)
                    {
                        // 表示領域外なので終了
                        break;
                    }

                    oPointsTargetExtrude.Add(TemperatureToPoint(oData.Elapsed, oData.ExtrudeSetTemp));
                    oPointsTargetBed.Add(TemperatureToPoint(oData.Elapsed, oData.BedSetTemp));
                    oPointsExtrude.Add(TemperatureToPoint(oData.Elapsed, oData.ExtrudeTemp));
                    oPointsBed.Add(TemperatureToPoint(oData.Elapsed, oData.BedTemp));
                }

                // A tension of 0 makes DrawCurve join the points with straight segments.
                float nTension = 0;

                // A line needs at least two points, so a series with one sample in view is not
                // drawn. Targets are drawn first at 2.7 px and the measured values over them at
                // 1.8 px.
                if (oPointsTargetExtrude.Count > 1)
                {
                    using (Pen pen = new Pen(new SolidBrush(COLOR_EXTRUDE_TARGET), 2.7f))
                    {
                        var oTarray = oPointsTargetExtrude.ToArray();

                        oGraphic.DrawCurve(pen, oTarray, nTension);
                    }
                }

                if (oPointsTargetBed.Count > 1)
                {
                    using (Pen pen = new Pen(new SolidBrush(COLOR_BED_TARGET), 2.7f))
                    {
                        var oTarray = oPointsTargetBed.ToArray();

                        oGraphic.DrawCurve(pen, oTarray, nTension);
                    }
                }
                
                if (oPointsExtrude.Count > 1)
                {
                    using (Pen pen = new Pen(new SolidBrush(COLOR_EXTRUDE), 1.8f))
                    {
                        var oTarray = oPointsExtrude.ToArray();

                        oGraphic.DrawCurve(pen, oTarray, nTension);
                    }
                }

                if (oPointsBed.Count > 1)
                {
                    using (Pen pen = new Pen(new SolidBrush(COLOR_BED), 1.8f))
                    {
                        var oTarray = oPointsBed.ToArray();

                        oGraphic.DrawCurve(pen, oTarray, nTension);
                    }
                }
            }
        }

        /// <summary>温度と経過時間から、位置・サイズを算出します。</summary>
        private RectangleF TemperatureToRect(double nTime, float fTemp)
        {
            // Builds a 3 by 3 rectangle whose top-left corner is the mapped point.
            float fMargin = 3;

            return new RectangleF(TemperatureToPoint(nTime, fTemp), new SizeF(fMargin, fMargin));
        }

        /// <summary>温度と経過時間から、座標を算出します。</summary>
        private PointF TemperatureToPoint(double nTime, float fTemp)
        {
            // Reads index 0 of both tick lists, so a draw must have filled them first; List
            // indexing throws on an empty list.
            HyPointF oHyPointH = m_ArrPositionH[0];
            HyPointF oHyPointV = m_ArrPositionV[0];

            // Pixels per second times seconds since BaseTime: GridWidth 87.2 at TimeStep 60 puts t
            // = 150 with BaseTime 120 about 43.6 px right of the left edge.
            float fTx = oHyPointH.X + (GridWidth / TimeStep) * (float)(nTime - BaseTime);
            // GridHeight 53.2 per 50 degrees puts 200 degrees about 212.8 px above the graph
            // bottom.
            float fTy = oHyPointV.Y - (GridHeight / TEMP_STEP) * fTemp;

            return new PointF(fTx, fTy);
        }

        /// <summary>Z軸と経過時間から、位置・サイズを算出します。</summary>
        private RectangleF ZAxisToRect(double nTime, float fHeight)
        {
            // Same 3 by 3 rectangle as TemperatureToRect, on the Z scale.
            float fMargin = 3;

            return new RectangleF(ZAxisToPoint(nTime, fHeight), new SizeF(fMargin, fMargin));
        }

        /// <summary>Z軸の高さと経過時間から、座標を算出します。</summary>
        private PointF ZAxisToPoint(double nTime, float fHeight)
        {
            // Needs m_ArrPositionZ, which only DrawLayerHeight fills; index 0 is the zero-height
            // line.
            HyPointF oHyPointH = this.m_ArrPositionH[0];
            HyPointF oHyPointZ = this.m_ArrPositionZ[0];

            float fTx = oHyPointH.X + (GridWidth / TimeStep) * (float)(nTime - this.BaseTime);
            // ZAxisHeight covers 100 mm, so the height is scaled by ZAxisHeight / 100 per
            // millimetre.
            float fTy = oHyPointZ.Y - (ZAxisHeight / ZAXIS_STEP) * fHeight;

            return new PointF(fTx, fTy);
        }

        /// <summary>
        /// コントロールスタイルを変更します。
        /// </summary>
        private void InitializeControlStyle()
        {
            // With AllPaintingInWmPaint and the empty OnPaintBackground, a repaint is only the
            // bitmap copy; ResizeRedraw repaints on every size change.
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Each call creates new fonts and brushes; it does not redraw, so the bitmap keeps its old
        /// colours until the next RefreshContent.
        /// </summary>
        public void UpdateTheme()
        {
            m_BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            m_Font = new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Bold);
            m_NumberFont = new Font(HyFontManager.GetInstance().GetFontFamily(), 7, FontStyle.Regular);
            m_FontBrush = new SolidBrush(HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR);
            m_GraphBrush = new SolidBrush(HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR);

            // One shared font for the four legend labels and the temperature label; the time label
            // gets its own instance.
            Font oFontComment = new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Bold);

            {
                m_lbTemperature.Font = oFontComment;
                m_lbTemperature.ForeColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;

                m_lbBed.Font = oFontComment;
                m_lbBed.ForeColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
                CommentBedColor.BackColor = HyTempGraphic.COLOR_BED;

                m_lbBedTarget.Font = oFontComment;
                m_lbBedTarget.ForeColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
                CommentBedTargetColor.BackColor = HyTempGraphic.COLOR_BED_TARGET;

                m_lbExtrude.Font = oFontComment;
                m_lbExtrude.ForeColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
                CommentExtrudeColor.BackColor = HyTempGraphic.COLOR_EXTRUDE;

                m_lbExtrideTarget.Font = oFontComment;
                m_lbExtrideTarget.ForeColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
                CommentExtrudeTargetColor.BackColor = HyTempGraphic.COLOR_EXTRUDE_TARGET;

                m_lbTimeLine.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Bold);
                m_lbTimeLine.ForeColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
            }
        }

        /// <summary>
        /// 管理データを初期化します
        /// </summary>
        public void ClearData()
        {
            // Empties the samples, then RefreshGraph(0, TimeStep) moves the view and the scroll
            // bar back to the start and redraws.
            lock (m_ArrMonitorData)
            {
                m_ArrMonitorData.Clear();
            }

            RefreshGraph(0, TimeStep);
        }

        /// <summary>
        /// グラフを再描画します
        /// </summary>
        public void RefreshGraph(int nBaseTime, int nSampleRate, HyFrmPrintMonitor.HyPrintMonitorData oNewData = null)
        {
            // Every call resets TimeStep to the sample rate and the view start to the base time,
            // with the scroll bar on that column, so both follow the caller.
            this.TimeStep = nSampleRate;
            this.BaseTime = nBaseTime;
            m_TimeScroll.SetScrollValue(nBaseTime / nSampleRate, false);

            // A sample later than the last visible second moves the window on by exactly one
            // column, however far past the end it lies.
            if (oNewData != null)
            {
                lock (m_ArrMonitorData)
                {
                    m_ArrMonitorData.Add(oNewData);
                }

                // VisibleMaxTime here is still the value from the previous draw, not one computed
                // for the BaseTime just assigned.
                if (oNewData.Elapsed > VisibleMaxTime)
                {
                    BaseTime += this.TimeStep;

                    if (this.EventBaseTimeChange != null)
                    {
                        // Recomputed first so that listeners receive the end of the shifted
                        // window.
                        CalcVisibleTime();
                        this.EventBaseTimeChange(this, this.BaseTime, this.TimeStep, VisibleMaxTime, MaxTime);
                    }

                    //スクロールを手動でスライドさせる
                    m_TimeScroll.SetScrollValue(m_TimeScroll.Value + 1, false);
                }
            }

            // Redraws the bitmap, then updates the scroll range; unlike OnScrollValueChanged it
            // does not call Invalidate.
            RefreshContent();
            CalcScroll();
        }

        /// <summary>
        /// Appends only; the graph changes at the next redraw.
        /// </summary>
        public void AddGraphData(HyFrmPrintMonitor.HyPrintMonitorData oNewData)
        {
            lock (m_ArrMonitorData)
            {
                m_ArrMonitorData.Add(oNewData);
            }
        }

        /// <summary>
        /// レイアウトを更新します。
        /// </summary>
        private void UpdateLayout()
        {
            // The border is inset 10 px on every side of the control.
            m_BorderRect = new Rectangle(new Point(BORDER_MARGINE, BORDER_MARGINE), new Size(Width - BORDER_MARGINE * 2, Height - BORDER_MARGINE * 2));
            m_DrawArea = new Rectangle(m_panelDrawArea.Location, m_panelDrawArea.Size);
            // Example with the drawing panel at (10, 69), 1153 by 379: the label column is (10,
            // 69, 60, 339), the time strip (70, 408, 1093, 40) and the graph (80, 79, 1073, 319).
            m_TempArea = new Rectangle(m_DrawArea.Location, new Size(TEMP_AREA_WIDTH, m_DrawArea.Height - TIME_AREA_HEIGHT));
            m_TimeArea = new Rectangle(new Point(m_TempArea.Right, m_TempArea.Bottom), new Size(m_DrawArea.Width - TEMP_AREA_WIDTH, TIME_AREA_HEIGHT));
            m_GraphArea = new Rectangle(
                new Point(m_TempArea.Right + GRAPH_MARGINE, m_TempArea.Top + GRAPH_MARGINE),
                new Size(m_TimeArea.Width - GRAPH_MARGINE * 2, m_TempArea.Height - GRAPH_MARGINE * 2));
        }

        /// <summary>
        /// Scroll values count columns, so value 5 at TimeStep 60 starts the view at 300 seconds.
        /// </summary>
        private void OnScrollValueChanged(object sender, int nPrevValue, int nCurrentValue)
        {
            BaseTime = nCurrentValue * TimeStep;

            if (this.EventBaseTimeChange != null)
            {
                // The VisibleMaxTime passed here comes from the last draw; the following
                // RefreshContent recomputes it.
                this.EventBaseTimeChange(this, this.BaseTime, this.TimeStep, VisibleMaxTime, MaxTime);
            }

            this.RefreshContent();
            this.Invalidate();
        }

        /// <summary>
        /// Wired to SizeChanged in InitializeComponent.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            // A Bitmap cannot be created with a zero or negative size.
            if (Width <= 0 || Height <= 0)
            {
                // 画像作成時にエラーになるので
                return;
            }

            if (m_Bitmap != null)
            {
                // The old bitmap is released before it is replaced, so each resize holds only one
                // bitmap.
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }

            m_Bitmap = new Bitmap(Width, Height);
            // Layout must run before RefreshContent, since every drawing step reads the
            // rectangles.
            UpdateLayout();
            RefreshContent();
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the legend, a top-docked 9-column table that alternates labels and colour
        /// swatches, and a fill-docked transparent panel whose bounds become the drawing area, with
        /// the scroll bar and time-unit label docked along its bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_PanelComment = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbExtrideTarget = new System.Windows.Forms.Label();
            this.m_lbExtrude = new System.Windows.Forms.Label();
            this.m_lbBedTarget = new System.Windows.Forms.Label();
            this.m_lbTemperature = new System.Windows.Forms.Label();
            this.CommentBedColor = new System.Windows.Forms.Panel();
            this.CommentBedTargetColor = new System.Windows.Forms.Panel();
            this.CommentExtrudeColor = new System.Windows.Forms.Panel();
            this.CommentExtrudeTargetColor = new System.Windows.Forms.Panel();
            this.m_lbBed = new System.Windows.Forms.Label();
            this.m_panelDrawArea = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbTimeLine = new System.Windows.Forms.Label();
            this.m_TimeScroll = new HyScrollBar();
            this.m_PanelComment.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_panelDrawArea.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PanelComment
            // 
            this.m_PanelComment.BackColor = System.Drawing.Color.Transparent;
            this.m_PanelComment.Controls.Add(this.tableLayoutPanel1);
            this.m_PanelComment.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_PanelComment.Location = new System.Drawing.Point(10, 10);
            this.m_PanelComment.Name = "m_PanelComment";
            this.m_PanelComment.Padding = new System.Windows.Forms.Padding(5);
            this.m_PanelComment.Size = new System.Drawing.Size(1153, 59);
            this.m_PanelComment.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_lbExtrideTarget, 8, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbExtrude, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbBedTarget, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbTemperature, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentBedColor, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentBedTargetColor, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentExtrudeColor, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentExtrudeTargetColor, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbBed, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1143, 49);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_lbExtrideTarget
            // 
            this.m_lbExtrideTarget.AutoSize = true;
            this.m_lbExtrideTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbExtrideTarget.Location = new System.Drawing.Point(763, 13);
            this.m_lbExtrideTarget.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbExtrideTarget.Name = "m_lbExtrideTarget";
            this.m_lbExtrideTarget.Size = new System.Drawing.Size(377, 33);
            this.m_lbExtrideTarget.TabIndex = 8;
            this.m_lbExtrideTarget.Text = "Extrude target";
            this.m_lbExtrideTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lbExtrude
            // 
            this.m_lbExtrude.AutoSize = true;
            this.m_lbExtrude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbExtrude.Location = new System.Drawing.Point(563, 13);
            this.m_lbExtrude.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbExtrude.Name = "m_lbExtrude";
            this.m_lbExtrude.Size = new System.Drawing.Size(154, 33);
            this.m_lbExtrude.TabIndex = 7;
            this.m_lbExtrude.Text = "Extrude";
            this.m_lbExtrude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lbBedTarget
            // 
            this.m_lbBedTarget.AutoSize = true;
            this.m_lbBedTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbBedTarget.Location = new System.Drawing.Point(363, 13);
            this.m_lbBedTarget.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbBedTarget.Name = "m_lbBedTarget";
            this.m_lbBedTarget.Size = new System.Drawing.Size(154, 33);
            this.m_lbBedTarget.TabIndex = 6;
            this.m_lbBedTarget.Text = "Bed target";
            this.m_lbBedTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lbTemperature
            // 
            this.m_lbTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbTemperature.Location = new System.Drawing.Point(3, 13);
            this.m_lbTemperature.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbTemperature.Name = "m_lbTemperature";
            this.m_lbTemperature.Size = new System.Drawing.Size(114, 33);
            this.m_lbTemperature.TabIndex = 0;
            this.m_lbTemperature.Text = "Temp(℃)";
            this.m_lbTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentBedColor
            // 
            this.CommentBedColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentBedColor.Location = new System.Drawing.Point(127, 17);
            this.CommentBedColor.Margin = new System.Windows.Forms.Padding(7);
            this.CommentBedColor.Name = "CommentBedColor";
            this.CommentBedColor.Size = new System.Drawing.Size(26, 25);
            this.CommentBedColor.TabIndex = 1;
            // 
            // CommentBedTargetColor
            // 
            this.CommentBedTargetColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentBedTargetColor.Location = new System.Drawing.Point(327, 17);
            this.CommentBedTargetColor.Margin = new System.Windows.Forms.Padding(7);
            this.CommentBedTargetColor.Name = "CommentBedTargetColor";
            this.CommentBedTargetColor.Size = new System.Drawing.Size(26, 25);
            this.CommentBedTargetColor.TabIndex = 2;
            // 
            // CommentExtrudeColor
            // 
            this.CommentExtrudeColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentExtrudeColor.Location = new System.Drawing.Point(527, 17);
            this.CommentExtrudeColor.Margin = new System.Windows.Forms.Padding(7);
            this.CommentExtrudeColor.Name = "CommentExtrudeColor";
            this.CommentExtrudeColor.Size = new System.Drawing.Size(26, 25);
            this.CommentExtrudeColor.TabIndex = 3;
            // 
            // CommentExtrudeTargetColor
            // 
            this.CommentExtrudeTargetColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentExtrudeTargetColor.Location = new System.Drawing.Point(727, 17);
            this.CommentExtrudeTargetColor.Margin = new System.Windows.Forms.Padding(7);
            this.CommentExtrudeTargetColor.Name = "CommentExtrudeTargetColor";
            this.CommentExtrudeTargetColor.Size = new System.Drawing.Size(26, 25);
            this.CommentExtrudeTargetColor.TabIndex = 4;
            // 
            // m_lbBed
            // 
            this.m_lbBed.AutoSize = true;
            this.m_lbBed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbBed.Location = new System.Drawing.Point(163, 13);
            this.m_lbBed.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbBed.Name = "m_lbBed";
            this.m_lbBed.Size = new System.Drawing.Size(154, 33);
            this.m_lbBed.TabIndex = 5;
            this.m_lbBed.Text = "Bed";
            this.m_lbBed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_panelDrawArea
            // 
            this.m_panelDrawArea.BackColor = System.Drawing.Color.Transparent;
            this.m_panelDrawArea.Controls.Add(this.tableLayoutPanel2);
            this.m_panelDrawArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelDrawArea.Location = new System.Drawing.Point(10, 69);
            this.m_panelDrawArea.Name = "m_panelDrawArea";
            this.m_panelDrawArea.Padding = new System.Windows.Forms.Padding(10);
            this.m_panelDrawArea.Size = new System.Drawing.Size(1153, 379);
            this.m_panelDrawArea.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel2.Controls.Add(this.m_TimeScroll, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_lbTimeLine, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 339);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1133, 30);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // m_lbTimeLine
            // 
            this.m_lbTimeLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbTimeLine.Location = new System.Drawing.Point(956, 0);
            this.m_lbTimeLine.Name = "m_lbTimeLine";
            this.m_lbTimeLine.Size = new System.Drawing.Size(174, 30);
            this.m_lbTimeLine.TabIndex = 0;
            this.m_lbTimeLine.Text = "Time(hour:min)";
            this.m_lbTimeLine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_TimeScroll
            // 
            this.m_TimeScroll.BackColor = System.Drawing.Color.Transparent;
            this.m_TimeScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TimeScroll.Location = new System.Drawing.Point(7, 7);
            this.m_TimeScroll.Margin = new System.Windows.Forms.Padding(7);
            this.m_TimeScroll.MaxValue = 0;
            this.m_TimeScroll.Name = "m_TimeScroll";
            this.m_TimeScroll.Size = new System.Drawing.Size(939, 16);
            this.m_TimeScroll.TabIndex = 2;
            // 
            // HyTempGraphic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.Controls.Add(this.m_panelDrawArea);
            this.Controls.Add(this.m_PanelComment);
            this.Name = "HyTempGraphic";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(1173, 458);
            this.SizeChanged += new System.EventHandler(this.OnResize);
            this.m_PanelComment.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_panelDrawArea.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>グラフ上の座標です</summary>
        private class HyPointF
        {
            /// <summary>
            /// Pos is fixed once constructed; only IsBasePoint can change, and the drawing steps
            /// set it after building the point.
            /// </summary>
            public HyPointF(float x, float y)
            {
                Pos = new PointF(x, y);
            }

            /// <summary>太線で描画する基準点かどうか</summary>
            public bool IsBasePoint { get; set; }

            public PointF Pos { get; private set; }

            public float X
            {
                get
                {
                    return Pos.X;
                }
            }

            public float Y
            {
                get
                {
                    return Pos.Y;
                }
            }
        }
    }
}
