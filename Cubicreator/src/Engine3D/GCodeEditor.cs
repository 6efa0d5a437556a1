/*
 * Keeps a sliced G-code program as a list of GCodeShort lines and derives layer and slice settings
 * from it. setContent and getSliceInfo both replace the stored lines from one text and then scan
 * them once, reading header comments such as filament cost, diameter, density and the M910
 * estimated time. setContent also pushes each setting it finds to HyCommandManager as a
 * CMD_UPDATE_SLICE_INFO notification, then sets MaxLayer and RaftLayer and sends CMD_SLICE_DONE.
 * ShowMode, ShowMinLayer and ShowMaxLayer hold the visible layer range, clamp it to MaxLayer and
 * fire change events plus the contentChanged and recalcGCode callbacks, so MaxLayer has to be set
 * before a range is applied.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Cubicreator.ThirdParty.GCode;
using Cubicreator.UICore;
using Cubicreator.ThirdParty;
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.Engine3D
{
    public class GCodeEditor
    {
        /// <summary>
        /// Line store behind the editor; the constructor seeds one empty line, and the Text setter
        /// also always leaves at least one line, because splitting an empty string yields one empty
        /// element.
        /// </summary>
        public class Content
        {
            public List<GCodeShort> textArray;
            public int etype = 0;
            public Content()
            {
                textArray = new List<GCodeShort>();
                textArray.Add(new GCodeShort(""));
            }
            public String Text
            {
                get
                {
                    // Each line goes through AppendLine, so every line, the last included, ends in
                    // Environment.NewLine; after setting "a\nb", reading back gives "a" and "b",
                    // each followed by a newline.
                    StringBuilder br = new StringBuilder();
                    foreach (GCodeShort st in textArray)
                    {
                        br.AppendLine(st.text);
                    }
                    return br.ToString();
                }
                set
                {
                    // "\r\n" is normalised before lone '\r', so a Windows break becomes one '\n'
                    // and is not counted twice; a trailing break yields a final empty line, so
                    // feeding the getter's output back in adds one empty line.
                    string[] strArray = value.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                    textArray.Clear();
                    if (strArray.Length == 0)
                    {
                        strArray = new string[] { "" };
                    }
                    foreach (string str in strArray)
                    {
                        textArray.Add(new GCodeShort(str));
                    }
                }
            }
        }
        #region Member_Variables
        /// <summary>
        /// The single content object; every accessor below reads its textArray, whatever index is
        /// passed.
        /// </summary>
        Content m_Content;
        public event ContentChangedEvent contentChangedEvent;
        public event ContentChangedEvent recalcGCodeEvent;
        public int _row; //Cursor 의 Col, Row
        public int _col;// Cursor 의 Col, Row
        public int selCol; //selection start Col.
        public int selRow; //selection start Row.
        int maxCol = 10;
        int _topCol;//Client 의 맨 위에 나타나는 Column.
        /// <summary>
        /// Starts at 2; mode 0 suppresses recalcGCodeEvent in the layer setters, and mode 1 makes
        /// ShowMinLayer pull the maximum along with it.
        /// </summary>
        int _showMode = 2;
        int _showMinLayer = 1;
        int _showMaxLayer = 1;
        /// <summary>
        /// Starts at 0, so until MaxLayer is set the ShowMinLayer and ShowMaxLayer setters clamp
        /// every value to 0.
        /// </summary>
        int _maxLayer;
        #endregion

        #region member_func
        public GCodeEditor()
        {
            m_Content = new Content();
        }
        #endregion

        #region property
        /// <summary>
        /// Set by setContent to the negated number of the first ;LAYER comment.
        /// </summary>
        public int RaftLayer { get; set; }
        /// <summary>
        /// Handler for the ShowModeChanged event.
        /// </summary>
        public event EventHandler ShowModeChanged;

        /// <summary>
        /// Raises the ShowModeChanged event.
        /// </summary>
        /// <param name="e">Event arguments for the event.</param>
        protected void OnShowModeChanged(EventArgs e)
        {
            if (ShowModeChanged != null)
            {
                ShowModeChanged(this, e);
            }
        }

        /// <summary>
        /// Handler for the ShowMinLayerChanged event.
        /// </summary>
        public event EventHandler ShowMinLayerChanged;

        /// <summary>
        /// Raises the ShowMinLayerChanged event.
        /// </summary>
        /// <param name="e">Event arguments for the event.</param>
        protected void OnShowMinLayerChanged(EventArgs e)
        {
            if (ShowMinLayerChanged != null)
            {
                ShowMinLayerChanged(this, e);
            }
        }

        /// <summary>
        /// Handler for the ShowMaxLayerChanged event.
        /// </summary>
        public event EventHandler ShowMaxLayerChanged;

        /// <summary>
        /// Raises the ShowMaxLayerChanged event.
        /// </summary>
        /// <param name="e">Event arguments for the event.</param>
        protected void OnShowMaxLayerChanged(EventArgs e)
        {
            if (ShowMaxLayerChanged != null)
            {
                ShowMaxLayerChanged(this, e);
            }
        }

        /// <summary>
        /// Handler for the MaxLayerChanged event.
        /// </summary>
        public event EventHandler MaxLayerChanged;

        /// <summary>
        /// Raises the MaxLayerChanged event.
        /// </summary>
        /// <param name="e">Event arguments for the event.</param>
        protected void OnMaxLayerChanged(EventArgs e)
        {
            if (MaxLayerChanged != null)
            {
                MaxLayerChanged(this, e);
            }
        }
        public int ShowMode
        {
            get { return _showMode; }
            set
            {
                // Acts only on a real change; ShowModeChanged is raised for every change, but
                // contentChangedEvent only when the new mode is positive.
                if (value != _showMode)
                {
                    _showMode = value;
                    OnShowModeChanged(EventArgs.Empty);

                    if (contentChangedEvent != null && value > 0)
                    {
                        contentChangedEvent();
                    }
                }
            }
        }

        public int ShowMinLayer
        {
            get { return _showMinLayer; }
            set
            {
                // Clamped to the range 0 to _maxLayer before the comparison, so an out-of-range
                // value that clamps to the current minimum raises nothing.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > _maxLayer)
                {
                    value = MaxLayer;
                }
                if (value != _showMinLayer)
                {
                    _showMinLayer = value;
                    OnShowMinLayerChanged(EventArgs.Empty);

                    // In ShowMode 1, or when the new minimum passes the maximum, the maximum is
                    // set to the same value: with maximum 5 and MaxLayer 100, setting 8 leaves
                    // both at 8. This writes the field directly instead of going through the
                    // ShowMaxLayer setter, so only ShowMaxLayerChanged is raised here and
                    // contentChangedEvent is not.
                    if (ShowMode == 1 || _showMinLayer > _showMaxLayer)
                    {
                        _showMaxLayer = value;
                        OnShowMaxLayerChanged(EventArgs.Empty);
                    }

                    // The recalculation callback runs after both bounds are updated, and never in
                    // ShowMode 0.
                    if (ShowMode != 0 && recalcGCodeEvent != null)
                    {
                        recalcGCodeEvent();
                    }
                }
            }
        }

        public int ShowMaxLayer
        {
            get { return _showMaxLayer; }
            set
            {
                // Clamped like ShowMinLayer, but the minimum is not adjusted, so a maximum below
                // the current minimum is stored as given.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > _maxLayer)
                {
                    value = MaxLayer;
                }
                // A value of 1 passes even when unchanged, so setting 1 again re-raises
                // ShowMaxLayerChanged and both callbacks.
                if (value != _showMaxLayer || value == 1)
                {
                    _showMaxLayer = value;
                    OnShowMaxLayerChanged(EventArgs.Empty);

                    if (ShowMode != 0 && recalcGCodeEvent != null)
                    {
                        recalcGCodeEvent();
                    }
                    // Fires only for a positive maximum, and after the recalculation callback.
                    if (contentChangedEvent != null && value > 0)
                    {
                        contentChangedEvent();
                    }
                }
            }
        }
        public int MaxLayer
        {
            get { return _maxLayer; }
            set
            {
                // 0 is stored as 2000, so a scan that found no layers still leaves a range up to
                // 2000; other values, negative ones included, are stored as given, and the current
                // show range is not re-clamped.
                if (value == 0)
                {
                    value = 2000;
                }
                if (value != _maxLayer)
                {
                    _maxLayer = value;
                    OnMaxLayerChanged(EventArgs.Empty);
                }
            }
        }

        private int MaxCol
        {
            get { return maxCol; }
            set
            {
                if (value == maxCol)
                {
                    return;
                }
                maxCol = value;
            }
        }
        private int topCol
        {
            get { return _topCol; }
            set
            {
                _topCol = value;
            }
        }
        #endregion

        #region Accessor
        /// <summary>
        /// Ignores idx and returns the stored list itself rather than a copy, so changes made by a
        /// caller alter the content.
        /// </summary>
        public List<GCodeShort> getContentArray(int idx)
        {
            return m_Content.textArray;
        }

        /// <summary>
        /// Builds the same text as Content.Text, one AppendLine per line, and ignores idx.
        /// </summary>
        public String getContent(int idx)
        {
            StringBuilder br = new StringBuilder();
            foreach (GCodeShort st in m_Content.textArray)
            {
                br.AppendLine(st.text);
            }
            return br.ToString();
        }

        /// <summary>
        /// Feeds every stored line, in order, to the given analyzer and then takes its layer value
        /// as MaxLayer. No reset call is made here, so the analyzer's count starts from whatever
        /// state the caller left it in, and a result of 0 becomes 2000 through the MaxLayer setter.
        /// </summary>
        public void fastLayerUpdate(GCodeAnalyzer oAnalyzer)
        {
            GCodeAnalyzer analyzer = oAnalyzer;
            foreach (GCodeShort gc in this.getContentArray(0))
            {
                analyzer.analyzeShort(gc);
            }
            this.MaxLayer = analyzer.layer;
        }

        public object[] getSliceInfo(GCodeAnalyzer oAnalyzer, string text)
        {
            // Rebuilds the stored lines from text, so the previous content is gone once this
            // method has run.
            this.m_Content.Text = "";
            this.m_Content.Text = text;
            
            // 0 : 필라멘트 굵기, 1 : 밀도, 2 : 필라멘트 비용, 3 : 프린팅 예상 시간, 4 : CubicEngine 버전
            object[] infoValues = new object[5];
            
            float filamentDiameter = 0.0f;
            float filamentDensity = 0.0f;
            int filamenetCost = 0;
            int estimatedTime = 0;
            float engineVersion = 0.0f;
 
            int layerCount = 0;
            // Listeners are told to initialise their slice info before any value is gathered.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_INITIALIZE, "");
            
            foreach (GCodeShort gc in getContentArray(0))
            {
                if (gc.compressedCommand == (int)HyGCodeType.G1 && gc.hasZ) layerCount++;
                String str = gc.text; // gets changed in each loop
                // The "extra" prefix is tested first because ";Filament cost extra" also starts
                // with ";Filament cost". Both kinds are summed, so ";Filament cost: 30" and
                // ";Filament cost extra: 5" give 35. A line with a second ':' splits into three
                // parts and is skipped.
                if (str.StartsWith(";Filament cost extra"))//비용
                {
                    String[] value = str.Split(':');
                    if (value.Length == 2)
                    {
                        int data = 0;
                        HyConvert.TryParse(value[1].Trim(), out data);
                        filamenetCost += data;
                    }
                }
                else if (str.StartsWith(";Filament cost"))//비용
                {
                    String[] value = str.Split(':');
                    if (value.Length == 2)
                    {
                        int data = 0;
                        HyConvert.TryParse(value[1].Trim(), out data);
                        filamenetCost += data;
                    }
                }
                else if (str.StartsWith(HyGCodeType.M910.ToString()))//예상 프린팅 시간
                {
                    // Splitting on 'S' needs exactly one 'S' in the line: "M910 S5400" gives
                    // "5400", so estimatedTime becomes 5400; a later M910 line overwrites it.
                    String[] value = str.Split('S');
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out estimatedTime);
                    }
                }
                else if (str.StartsWith(";filamentDiameter"))//필라멘트 굵기
                {
                    // '=' separated; a later diameter or density line overwrites an earlier one,
                    // and all five results stay 0 when no line matches.
                    String[] value = str.Split('=');
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out filamentDiameter);
                    }
                }
                else if (str.StartsWith(";filamentDensity"))//밀도
                {
                    String[] value = str.Split('=');
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out filamentDensity);
                    }
                }

                else if (str.Contains("CubiEngine"))//CubiEngine 버전
                {
                    // Needs exactly one 'V' in the line; the first digits.digits number after it
                    // is taken, so "; CubiEngine V1.3 build" yields 1.3. Without such a number,
                    // Match returns an empty string, and that is what TryParse receives.
                    String[] value = str.Split('V');
                    if (value.Length == 2)
                    {
                        System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\d+\.\d+");
                        value[1] = r.Match(value[1]).Value;
                        HyConvert.TryParse(value[1].Trim(), out engineVersion);
                    }
                }
            }

            infoValues[0] = filamentDiameter;
            infoValues[1] = filamentDensity;
            infoValues[2] = filamenetCost;
            infoValues[3] = estimatedTime;
            infoValues[4] = engineVersion;
            return infoValues;
        }
        /// <summary>
        /// Loads text the same way as getSliceInfo, but reports each recognised header line to
        /// HyCommandManager as soon as it is met, so listeners receive values in file order and a
        /// repeated key is sent again.
        /// </summary>
        public void setContent(GCodeAnalyzer oAnalyzer, string text)
        {
            this.m_Content.Text = "";
            this.m_Content.Text = text;
            int layercount = 0;
            int layerOfCurrent = 0;
            int estimatedTime = 0;
            bool supportuse = false;
            bool raftuse = false;
            float filamentDiameter = 0.0f;
            float filamentDensity = 0.0f;
            int filamenetCost = 0;
            bool spiralizeMode = false;
            bool is_current_layer = true; // only the first ;LAYER line is read

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_INITIALIZE, "");
            
            int layerCount = 0;
            foreach (GCodeShort gc in getContentArray(0))
            {
                // layerCount (capital C) counts G1 lines that carry Z and is used only in
                // spiralize mode; layercount (lower case) holds the ";Layer count" header value.
                if (gc.compressedCommand == (int)HyGCodeType.G1 && gc.hasZ) layerCount++;
                String str = gc.text; // gets changed in each loop
                // Uses Contains, so the key may appear anywhere in the line; the match is
                // case-sensitive, so ";Layer count" and ";LAYER" lines never catch each other.
                if (str.Contains(";Layer count"))
                {
                    String[] value = str.Split(':');
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out layercount);
                    }
                }// This must be calculated from the start 
                else if (is_current_layer && str.Contains(";LAYER"))
                {
                    String[] value = str.Split(':');
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out layerOfCurrent);
                    }
                    is_current_layer = false;
                }
                else if (str.StartsWith(";leftExtruder_Material"))//재질
                {
                    // Text values such as the material are sent untrimmed, while numeric values
                    // are trimmed and parsed; when the line lacks a single '=', an empty string or
                    // 0 is still sent.
                    String[] value = str.Split('=');
                    string material = "";
                    if (value.Length == 2)
                    {
                        material = value[1];
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_METERIAL, material);
                }
                else if (str.StartsWith(";leftExtruder_Temp"))//노즐 온도
                {
                    String[] value = str.Split('=');
                    int temp = 0;
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out temp);
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_EXTRUDE_TEMP, temp.ToString());
                }
                else if (str.StartsWith(";bedTemp"))//베드온도
                {
                    String[] value = str.Split('=');
                    int temp = 0;
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out temp);
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_BED_TEMP, temp.ToString());
                }
                else if (str.StartsWith(";layerThickness"))//레이어 두께
                {
                    String[] value = str.Split('=');
                    float temp = 0;
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out temp);
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_LAYER_THICKNESS, temp.ToString());
                }

                else if (str.StartsWith(";wallThickness"))//외곽선
                {
                    String[] value = str.Split('=');
                    float temp = 0;
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out temp);
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_OUT_WALL, temp.ToString());
                }
                else if (str.StartsWith(";infillRate"))//채움률
                {
                    String[] value = str.Split('=');
                    int temp = 0;
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out temp);
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_INFILL, temp.ToString());
                }

                else if (str.StartsWith(";supportUse"))//서포트 존재여부
                {
                    String[] value = str.Split('=');
                    if (value.Length == 2)
                    {
                        // Boolean.TryParse sets false when parsing fails, so a later unreadable
                        // ";supportUse" line turns support reporting off again.
                        Boolean.TryParse(value[1].Trim(), out supportuse);
                    }
                }
                else if (supportuse && str.StartsWith(";supportType"))//서포트 타입
                {
                    String[] value = str.Split('=');
                    string temp = "";
                    if (value.Length == 2)
                    {
                        temp = value[1];
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_SUPPORT, temp);
                }

                else if (str.StartsWith(";raftUse"))//라프트 존재여부
                {
                    String[] value = str.Split('=');
                    if (value.Length == 2)
                    {
                        Boolean.TryParse(value[1].Trim(), out raftuse);
                    }
                }
                else if (raftuse && str.StartsWith(";platfrom_adhesion"))//라프트 타입
                {
                    String[] value = str.Split('=');
                    string temp = "";
                    if (value.Length == 2)
                    {
                        temp = value[1];
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_BASE_STRUCT, temp);
                }

                else if (str.StartsWith(HyGCodeType.M910.ToString())) // 예상 프린팅 시간
                {
                    String[] value = str.Split('S');
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out estimatedTime);
                    }
                    // Sent even when the split fails; estimatedTime then keeps its previous value,
                    // which is 0 at first.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_ESTIMATED_TIME, estimatedTime.ToString());
                }
                else if (str.StartsWith(";Filament cost extra"))
                {
                    String[] value = str.Split(':');
                    if (value.Length == 2)
                    {
                        int data = 0;
                        HyConvert.TryParse(value[1].Trim(), out data);
                        filamenetCost += data;
                    }
                }
                else if (str.StartsWith(";Filament cost"))
                {
                    String[] value = str.Split(':');
                    if (value.Length == 2)
                    {
                        int data = 0;
                        HyConvert.TryParse(value[1].Trim(), out data);
                        filamenetCost += data;
                    }
                }
                else if (str.StartsWith(";filamentDiameter"))
                {
                    String[] value = str.Split('=');
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out filamentDiameter);
                    }
                }
                else if (str.StartsWith(";filamentDensity"))
                {
                    String[] value = str.Split('=');
                    if (value.Length == 2)
                    {
                        HyConvert.TryParse(value[1].Trim(), out filamentDensity);
                    }
                }
                else if (str.StartsWith(";spiralizeMode"))
                {
                    String[] value = str.Split('=');
                    if (value.Length == 2)
                    {
                        Boolean.TryParse(value[1].Trim(), out spiralizeMode);
                    }
                }
            }
            // Sent as "cost,diameter,density", for example "35,1.75,1.24". The values are written
            // with the invariant culture so that ',' only separates the fields.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_METERIAL_LENGTH, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}",
                filamenetCost, filamentDiameter, filamentDensity));
            // Spiralize mode: MaxLayer = count of G1 lines with Z − 1 − first layer number, so 250
            // such lines and ";LAYER:0" give 249. Otherwise the header is used: ";Layer count:120"
            // with a first ";LAYER:-3" gives MaxLayer 123 and RaftLayer 3. A result of 0 becomes
            // 2000 in the setter.
            if (spiralizeMode)
            {
                MaxLayer = layerCount - 1 - layerOfCurrent;
                RaftLayer = -layerOfCurrent;
            }
            else
            {
                MaxLayer = layercount - layerOfCurrent;
                RaftLayer = -layerOfCurrent;
            }

            // Sent last, after MaxLayer has been set and its change event raised.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_DONE);
        }
        #endregion
    }
}
