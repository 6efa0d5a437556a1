// Stand-in for the FastColoredTextBox library (namespace FastColoredTextBoxNS), which is not served:
// only what the Output window (HyFrmOutput) uses, built on a WinForms RichTextBox. Text is appended
// in the colour of its TextStyle; Selection maps line/char places onto the RichTextBox selection.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public class Style
    {
    }

    public class TextStyle : Style
    {
        public Brush ForeBrush;
        public Brush BackgroundBrush;
        public FontStyle FontStyle;

        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
        }
    }

    [Serializable]
    public class ServiceColors
    {
    }

    public struct Place
    {
        public int iChar;
        public int iLine;

        public Place(int iChar, int iLine)
        {
            this.iChar = iChar;
            this.iLine = iLine;
        }
    }

    /// <summary>
    /// A text range. The box's Selection is live (reads and moves the box's selection); Clone gives
    /// a fixed copy.
    /// </summary>
    public class Range
    {
        private FastColoredTextBox tb;
        private Place start;
        private Place end;

        public Range(FastColoredTextBox tb)
        {
            this.tb = tb;
        }

        private Range(Place start, Place end)
        {
            this.start = start;
            this.end = end;
        }

        public Place Start
        {
            get { return (tb != null) ? tb.PlaceOf(tb.SelectionStart) : start; }
            set
            {
                if (tb != null)
                    tb.Select(tb.IndexOf(value), 0);
                else
                    start = end = value;
            }
        }

        public Place End
        {
            get { return (tb != null) ? tb.PlaceOf(tb.SelectionStart + tb.SelectionLength) : end; }
            set
            {
                if (tb == null)
                {
                    end = value;
                    return;
                }
                int nStart = tb.SelectionStart;
                int nEnd = tb.IndexOf(value);
                tb.Select(Math.Min(nStart, nEnd), Math.Abs(nEnd - nStart));
            }
        }

        public bool IsEmpty
        {
            get { return Start.Equals(End); }
        }

        public Range Clone()
        {
            return new Range(Start, End);
        }

        public void BeginUpdate()
        {
            if (tb != null)
                tb.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (tb != null)
                tb.EndUpdate();
        }
    }

    public class TextSource
    {
        public FastColoredTextBox CurrentTB { get; set; }
    }

    public class FastColoredTextBox : RichTextBox, ISupportInitialize
    {
        private Range m_Selection;
        private TextSource m_TextSource = new TextSource();

        public FastColoredTextBox()
        {
            m_Selection = new Range(this);
            m_TextSource.CurrentTB = this;
            // Made on the creating (UI) thread, so that lines written from other threads see
            // InvokeRequired and are handed to it, also while the window is not shown.
            CreateHandle();
        }

        #region Designer properties

        /// <summary>
        /// These designer properties only store their values in this stub. The library uses them in
        /// layout and painting.
        /// </summary>
        public char[] AutoCompleteBracketsList { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public Brush BackBrush { get; set; }
        public int CharHeight { get; set; }
        public int CharWidth { get; set; }
        public Color DisabledColor { get; set; }
        public bool IsReplaceMode { get; set; }
        public Padding Paddings { get; set; }
        public new Color SelectionColor { get; set; }
        public ServiceColors ServiceColors { get; set; }

        public int Zoom
        {
            get { return (int)Math.Round(ZoomFactor * 100); }
            set { ZoomFactor = value / 100f; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion

        public Range Selection
        {
            get { return m_Selection; }
        }

        public TextSource TextSource
        {
            get { return m_TextSource; }
        }

        public int LinesCount
        {
            get { return GetLineFromCharIndex(TextLength) + 1; }
        }

        /// <summary>
        /// Only the colour of a SolidBrush ForeBrush is applied here. The style's BackgroundBrush
        /// and FontStyle, which the library draws, are ignored.
        /// </summary>
        public void AppendText(string text, Style style)
        {
            TextStyle textStyle = style as TextStyle;
            Select(TextLength, 0);
            SolidBrush brush = (textStyle != null) ? textStyle.ForeBrush as SolidBrush : null;
            base.SelectionColor = (brush != null) ? brush.Color : ForeColor;
            AppendText(text);
        }

        public void GoEnd()
        {
            Select(TextLength, 0);
            ScrollToCaret();
        }

        /// <summary>
        /// Only layout is suspended here. The library's BeginUpdate also holds back change events
        /// until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout();
        }

        internal Place PlaceOf(int nIndex)
        {
            int nLine = GetLineFromCharIndex(nIndex);
            return new Place(nIndex - GetFirstCharIndexFromLine(nLine), nLine);
        }

        internal int IndexOf(Place place)
        {
            int nFirst = GetFirstCharIndexFromLine(place.iLine);
            return (nFirst < 0) ? TextLength : Math.Min(nFirst + place.iChar, TextLength);
        }
    }
}
