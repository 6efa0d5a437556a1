/*
 * Builds, parses and times 3D-printer G-code text. HyGCodeUtility collects formatted command
 * fragments in a list that ToExport joins. Its start and end subclasses produce newline-separated
 * blocks, while HyGCodeResult joins fragments with spaces into one argument string that quotes
 * those blocks as -s settings. HyGCode parses one line back into a command type and a typed
 * parameter list, and ToHyGCode runs it over the stored fragments. GCodeCompressed keeps a command
 * without its comment as UTF-8 bytes, and HyTimeEstimate reads a G-code file, sums move times for
 * G0/G1 lines and logs the total.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cubicreator.ThirdParty.Platform;

using Cubicreator.UICore;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.ThirdParty.Util;


namespace Cubicreator.ThirdParty.GCode
{
    /// <summary>
    /// Holds one command's text, cut at the first ';', as UTF-8 bytes and rebuilds it on demand; a
    /// line that is only a comment leaves an empty byte array.
    /// </summary>
    public class GCodeCompressed
    {
        /// <summary>
        /// Takes the GCode's orig text, drops everything from the first ';' and trims surrounding
        /// whitespace before encoding.
        /// </summary>
        public GCodeCompressed(GCode c)
        {
            int index = c.orig.IndexOf(';');
            string rcommand = (index >= 0 ? c.orig.Substring(0, index) : c.orig).Trim();
            data = enc.GetBytes(rcommand);
        }

        /// <summary>
        /// Makes the same cut at ';' as the other constructor but without trimming, so leading or
        /// trailing spaces stay in the stored bytes.
        /// </summary>
        public GCodeCompressed(string str)
        {
            int index = str.IndexOf(';');
            string rcommand = (index >= 0) ? str.Substring(0, index) : str;
            data = enc.GetBytes(rcommand);
        }

        /// <summary>
        /// Decodes the stored bytes and constructs a new GCode on every call.
        /// </summary>
        public GCode getCode()
        {
            return new GCode(GCodeCompressed.enc.GetString(this.data));
        }

        public string getCommand()
        {
            return enc.GetString(data);
        }
        /// <summary>
        /// The encoder is static and shared by every instance; data is private and set only by the
        /// constructors.
        /// </summary>
        public static System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();  byte[] data;
    }

    /// <summary>
    /// One parsed G-code line: a command type plus parameters in the order they appeared, with
    /// comment lines flagged by IsComment.
    /// </summary>
    public class HyGCode
    {
        public HyGCodeType GCode
        {
            get { return m_GCode; }
        }

        /// <summary>
        /// Any failure inside parsing surfaces as the same exception carrying the input text,
        /// whether it is a false return or a thrown error such as an empty token from two adjacent
        /// spaces.
        /// </summary>
        public HyGCode(string strGCode)
        {
            m_ArrParam = new List<HyPair<HyGCodeParamType, object>>();

            try
            {
                if (false == ParseGCode(strGCode))
                {
                    throw new Exception("Invalid G-CODE data: " + strGCode);
                }
            }
            catch
            {
                throw new Exception("Invalid G-CODE data: " + strGCode);
            }
        }

        /// <summary>
        /// Builds a command with no parameters directly from a type; a value outside the declared
        /// enum members, such as one cast from an integer, marks the object as a comment instead of
        /// failing.
        /// </summary>
        public HyGCode(HyGCodeType gcode)
        {
            m_GCode = gcode;

            if (false == Enum.IsDefined(typeof(HyGCodeType), gcode))
            {
                IsComment = true;
            }

            m_ArrParam = new List<HyPair<HyGCodeParamType, object>>();
        }

        public void AddParam(HyPair<HyGCodeParamType, object> param)
        {
            m_ArrParam.Add(param);
        }

        /// <summary>
        /// Handles commands whose argument is text. It stores only the second space-separated
        /// token, so "M117 Hello world" records "Hello", and it needs at least two tokens or
        /// strArg[1] throws.
        /// </summary>
        private bool ParseStringParam(HyGCodeType eType, string[] strArg)
        {
            /* String Parameter.. */
            switch (eType)
            {
                case HyGCodeType.M117:
                    {
                        AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_STRING, strArg[1]));
                        return true;
                    }

                case HyGCodeType.M902:
                case HyGCodeType.M911:
                    {
                        AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_STRING, strArg[1]));
                        return true;
                    }
            }

            return false;                
        }

        /// <summary>
        /// Returns false for null or empty input and for an unknown command word. A line starting
        /// with ';' becomes a comment holding the whole line; otherwise the first token picks the
        /// command and later tokens are read by their leading letter.
        /// </summary>
        private bool ParseGCode(string strGCode)
        {
            char c;
            int index;

            if (string.IsNullOrEmpty(strGCode))
            {
                return false;
            }

            if (strGCode.StartsWith(";"))
            {
                AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_COMMENT, strGCode));
                IsComment = true;
                return true;
            }

            // split string by Parameter...
            string[] strArg = strGCode.Split(' ');
            if (strArg.Length < 1)
            {
                return false;
            }

            // GCode
            Enum.TryParse(strArg[0], out m_GCode);
            // TryParse also accepts numeric strings such as "5" that match no member name, and
            // this check rejects any parsed value that is not a declared member.
            if (false == Enum.IsDefined(typeof(HyGCodeType), m_GCode))
            {
                return false;
            }

            /* String Parameter.. */
            if (true == ParseStringParam(m_GCode, strArg))
            {
                // Text-argument commands stop here, so their later tokens are never read as X, Y
                // or other letter parameters.
                return true;
            }

            // Remainder Parameter..
            for (index = 1; index < strArg.Length; index++)
            {
                string str = strArg[index];

                // Each token is classified by its first character only. Letters with no case below
                // are dropped without notice, and repeated letters are all kept in order.
                c = str[0];
                switch (c)
                {
                    // Tokens starting with G, H, U, V or W are skipped without adding a parameter.
                    case 'G':
                    case 'H':
                    case 'U':
                    case 'V':
                    case 'W':
                        continue;
                    case 'X':
                        {
                            float value = 0;
                            // The returned success flag is not checked, so the stored value is
                            // whatever the out parameter holds after the call.
                            HyConvert.TryParse(str.Substring(1), out value);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_X, value));
                            break;
                        }
                    case 'Y':
                        {
                            float value = 0;
                            HyConvert.TryParse(str.Substring(1), out value);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_Y, value));
                            break;
                        }
                    case 'Z':
                        {
                            float value = 0;
                            HyConvert.TryParse(str.Substring(1), out value);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_Z, value));
                            break;
                        }
                    case 'E':
                        {
                            float value = 0;
                            HyConvert.TryParse(str.Substring(1), out value);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_E, value));
                            break;
                        }
                    case 'F':
                        {
                            int value = 0;
                            HyConvert.TryParse(str.Substring(1), out value);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_F, value));
                            break;
                        }
                    case 'S':
                        {
                            int value = 0;
                            HyConvert.TryParse(str.Substring(1), out value);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_S, value));
                            break;
                        }
                    case 'T':
                        {
                            int value = 0;
                            HyConvert.TryParse(str.Substring(1), out value);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_T, value));
                            break;
                        }
                    case 'I':
                        {
                            int value = 0;
                            HyConvert.TryParse(str.Substring(1), out value);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_I, value));
                            break;
                        }
                }
            }

            // Reaching here means the command word was valid, even if no parameter was kept.
            return true;
        }

        /// <summary>
        /// Returns the first parameter of the given type, so a repeated letter reports only its
        /// earliest value. The unboxing cast succeeds only for parameters stored as int (F, S, T,
        /// I); asking for X, Y, Z or E throws InvalidCastException.
        /// </summary>
        public bool GetParamValue(HyGCodeParamType type, out int value)
        {
            value = 0;

            foreach (var param in ParamArray)
            {
                if (param.Key == type)
                {
                    value = (int)(param.Value);
                    return true;
                }
            }

            return false;
        }

        public List<HyPair<HyGCodeParamType, object>> ParamArray
        {
            get { return m_ArrParam; }
        }

        /// <summary>
        /// IsComment is set for ';' lines and for undefined command values, and m_GCode keeps the
        /// parsed or given type.
        /// </summary>
        public bool IsComment = false;
        HyGCodeType m_GCode;
        List<HyPair<HyGCodeParamType, object>> m_ArrParam;
    }

    /// <summary>
    /// Accumulates output fragments in m_ArrGode. Every Add method formats one command and passes
    /// it to _AddGcode, which decides the separator and the comment prefix.
    /// </summary>
    public class HyGCodeUtility
    {
        private static string HY_GCODE_ARGUMENT_FEED = " ";

        protected List<string> m_ArrGode;

        public HyGCodeUtility()
        {
            m_ArrGode = new List<string>();
        }

        /// <summary>
        /// The separator depends on the runtime type: a HyGCodeResult gets a trailing space so its
        /// fragments join into one argument line, and every other instance gets a newline. A
        /// comment gets ';' in front, so G28 becomes ";G28" followed by a newline.
        /// </summary>
        protected void _AddGcode(string strValue, bool isComment = false)
        {
            string strFeed = "";
            if (this is HyGCodeResult)
            {
                strFeed = string.Format("{0}{1}", strValue, HY_GCODE_ARGUMENT_FEED);
            }
            else
            {
                strFeed = string.Format("{0}{1}", strValue, "\n");
            }

            if (isComment == true)
            {
                m_ArrGode.Add(";" + strFeed);
            }
            else
            {
                m_ArrGode.Add(strFeed);
            }
        }

        /// <summary>
        /// Setting File을 읽어서 그대로 Comment로 넣는다.
        /// </summary>
        public void AddPrintSettingOption(string strSettingFilePath)
        {
            if(!System.IO.File.Exists(strSettingFilePath))
            {
                return;
            }

            var strSettingArr = System.IO.File.ReadAllLines(strSettingFilePath);

            foreach(var setting in strSettingArr)
            {
                AddComment(setting);
            }
        }

        /// <summary>
        /// Formats the text with HyTrace.Tools.sprintf and stores it as a ';' comment fragment;
        /// AddPrintSettingOption passes each settings-file line here as the format.
        /// </summary>
        public void AddComment(string format, params object[] parameters)
        {
            string strValue = HyTrace.Tools.sprintf(format, parameters);

            _AddGcode(strValue, true);
        }

        public void AddGCode(HyGCodeType eGCode, bool isComment = false)
        {
            _AddGcode(eGCode.ToString(), isComment);
        }

        public void AddGCode(HyGCodeType eGCode, string strValue, bool isComment = false)
        {
            _AddGcode(string.Format("{0} {1}", eGCode.ToString(), strValue), isComment);
        }

        /// <summary>
        /// This overload always writes the integer as an S argument, so M106 and 128 give "M106
        /// S128".
        /// </summary>
        public void AddGCode(HyGCodeType eGCode, int nValue, bool isComment = false)
        {
            _AddGcode(string.Format("{0} S{1}", eGCode.ToString(), nValue), isComment);
        }

        /// <summary>
        /// Floats are written with ToString, so the decimal separator follows the current culture.
        /// </summary>
        public void AddGCode(HyGCodeType eGCode, float fX, float fY, bool isComment = false)
        {
            _AddGcode(string.Format("{0} X{1} Y{2}", eGCode.ToString(), fX.ToString(), fY.ToString()), isComment);
        }

        public void AddGCode(HyGCodeType eGCode, float fX, float fY, float fZ, bool isComment = false)
        {
            _AddGcode(string.Format("{0} X{1} Y{2} Z{3}", 
                eGCode.ToString(), fX.ToString(), fY.ToString(), fZ.ToString()), 
                isComment);
        }

        public void AddGCodeToZAxis(HyGCodeType eGCode, float fZ, bool isComment = false)
        {
            _AddGcode(string.Format("{0} Z{1}", eGCode.ToString(), fZ), isComment);
        }

        public void AddGCodeToImageData(HyGCodeType eGCode, int nImageAddress, int nExposureTime, bool isComment = false)
        {
            _AddGcode(string.Format("{0} I{1} S{2}", eGCode.ToString(), nImageAddress, nExposureTime), isComment);
        }

        public void AddGCodeToTemperature(HyGCodeType eGCode, float fTempperature, bool isComment = false)
        {
            _AddGcode(string.Format("{0} S{1}", eGCode.ToString(), fTempperature.ToString()), isComment);
        }

        /// <summary>
        /// Writes the extruder as its enum's integer value after T, then the temperature after S.
        /// </summary>
        public void AddGCodeToTemperature(HyGCodeType eGCode, HyExtrudeSelection eExtrudeType, float fTempperature, bool isComment = false)
        {
            _AddGcode(string.Format("{0} T{1} S{2}", eGCode.ToString(), (int)eExtrudeType, fTempperature.ToString()), isComment);
        }

        public void AddGCodeToMove(HyGCodeType eGCode, float feedrate, float fInitializeValue, bool isComment = false)
        {
            _AddGcode(string.Format("{0} F{1} E{2}", eGCode.ToString(), feedrate.ToString(), fInitializeValue.ToString()), isComment);
        }

        public void AddGCodeToExposureTime(HyGCodeType eGCode, int nTime, bool isComment = false)
        {
            _AddGcode(string.Format("{0} S{1}", eGCode.ToString(), nTime), isComment);
        }

        public void SetExtrudedValue(HyGCodeType eGCode, float fInitializeValue, bool isComment = false)
        {
            _AddGcode(string.Format("{0} E{1}", eGCode.ToString(), fInitializeValue.ToString()), false);
        }
                
        public void AddSelectionExtrude(HyExtrudeSelection eExtrudeType)
        {
            _AddGcode(string.Format("T{0}", (int)eExtrudeType), false);
        }

        /// <summary>
        /// Adds a space after the message, and because HyGCode keeps only the second token of an
        /// M117 line, a parsed message holds just its first word.
        /// </summary>
        public void AddGCodeToDisplayMessage(string strDisplayMessage)
        {
            _AddGcode(string.Format("{0} {1} ", HyGCodeType.M117, strDisplayMessage), false);
        }

        /// <summary>
        /// Joins the fragments in insertion order with nothing between them, relying on each
        /// fragment's own trailing separator.
        /// </summary>
        public virtual string ToExport()
        {
            string strResult = "";

            foreach (string strGCode in m_ArrGode)
            {
                strResult += strGCode;
            }

            return strResult;
        }

        /// <summary>
        /// Parses every stored fragment, separators included, into a HyGCode; the constructor
        /// throws on the first fragment it cannot parse, and nothing is returned then.
        /// </summary>
        public List<HyGCode> ToHyGCode()
        {
            List<HyGCode> arrResults = new List<HyGCode>();

            foreach(var gcode in m_ArrGode)
            {
                HyGCode hyGCode = new HyGCode(gcode);
                arrResults.Add(hyGCode);
            }

            return arrResults;
        }
    }

    /// <summary>
    /// Holds the newline-separated start block that HyGCodeResult.AddResultCode embeds as a quoted
    /// setting.
    /// </summary>
    public class HyGCodeStart : HyGCodeUtility
    {
        public HyGCodeStart()
        {

        }
    }

    /// <summary>
    /// Holds the newline-separated end block, embedded the same way as the start block.
    /// </summary>
    public class HyGCodeEnd : HyGCodeUtility
    {
        public HyGCodeEnd()
        {

        }
    }

    /// <summary>
    /// Joins fragments with spaces into one argument string. Each option method adds one flag, and
    /// ToExport appends a closing marker.
    /// </summary>
    public class HyGCodeResult : HyGCodeUtility
    {
        /// <summary>
        /// "-vv" is added first, so it always leads the exported string.
        /// </summary>
        public HyGCodeResult() : base()
        {
            _AddGcode("-vv");
        }

        /// <summary>
        /// Embeds the whole exported start block, newlines included, inside double quotes as the
        /// startCode setting.
        /// </summary>
        public void AddResultCode(HyGCodeStart oStartCode)
        {
            _AddGcode(String.Format("-s {0}=\"{1}\"", 
                HyResultCodeName.startCode.ToString(), oStartCode.ToExport()));
        }

        public void AddResultCode(HyGCodeEnd oEndCode)
        {
            _AddGcode(String.Format("-s {0}=\"{1}\"", 
                HyResultCodeName.endCode.ToString(), oEndCode.ToExport()));
        }

        /// <summary>
        /// Writes the culture-formatted number as a plain setting, such as -s name=0.2, while the
        /// bool overload below writes 1 or 0.
        /// </summary>
        public void AddResultCode(HyResultCodeName eCodeName, float value)
        {
            _AddGcode(String.Format("-s {0}={1}",
                eCodeName.ToString(), value.ToString()));
        }

        public void AddResultCode(HyResultCodeName eCodeName, bool value)
        {
            _AddGcode(String.Format("-s {0}={1}", eCodeName.ToString(),
                value ? "1" : "0"));
        }

        public void AddResultSourcePath(string strPath)
        {
            _AddGcode(String.Format("-b \"{0}\"", strPath));
        }

        public void AddResultOutPath(string strPath)
        {
            _AddGcode(String.Format("-o \"{0}\"", strPath));
        }
        
        /// <summary>
        /// Writes the nine matrix entries row by row, xx through zz, comma-separated after -m.
        /// </summary>
        public void AddResultGivenMatrix(RHMatrix3 oMatrix)
        {
            _AddGcode(String.Format("-m {0},{1},{2},{3},{4},{5},{6},{7},{8}",
                oMatrix.xx, oMatrix.xy, oMatrix.xz,
                oMatrix.yx, oMatrix.yy, oMatrix.yz,
                oMatrix.zx, oMatrix.zy, oMatrix.zz
                ));
        }

        /// <summary>
        /// Slot 1 receives the given x and y, and slots 2 and 3 are written as zero, giving six
        /// settings in all.
        /// </summary>
        public void AddResultDualExtrudeOffset(float x, float y)
        {
            _AddGcode(String.Format("-s {0}[1].X={1}", HyResultCodeName.extruderOffset.ToString(), x.ToString()));
            _AddGcode(String.Format("-s {0}[1].Y={1}", HyResultCodeName.extruderOffset.ToString(), y.ToString()));
            _AddGcode(String.Format("-s {0}[2].X={1}", HyResultCodeName.extruderOffset.ToString(), 0));
            _AddGcode(String.Format("-s {0}[2].Y={1}", HyResultCodeName.extruderOffset.ToString(), 0));
            _AddGcode(String.Format("-s {0}[3].X={1}", HyResultCodeName.extruderOffset.ToString(), 0));
            _AddGcode(String.Format("-s {0}[3].Y={1}", HyResultCodeName.extruderOffset.ToString(), 0));
        }

        /// <summary>
        /// The helper call in each case appends a formatted command with a trailing space; the
        /// block below takes it back out and re-adds it wrapped as a layerControl setting.
        /// </summary>
        public void AddLayerControlData(HyLayerControlData oControlData)
        {
            string strTemp = "";
            int beforeIndex = m_ArrGode.Count;

            switch (oControlData.Type)
            {
                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE:
                    AddGCode(HyGCodeType.M905, 1, false);
                    break;

                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_FAN_SPEED:
                    // The value is cast to int, so a fan speed of 127.9 is written as S127.
                    AddGCode(HyGCodeType.M106, (int)oControlData.Value, false);
                    break;

                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_BED_TEMP:
                    AddGCodeToTemperature(HyGCodeType.M190, oControlData.Value, false);
                    break;

                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP:
                    AddGCodeToTemperature(HyGCodeType.M104, HyExtrudeSelection.HyExtrudeLeft, oControlData.Value, false);
                    break;

                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE2_TEMP:
                    AddGCodeToTemperature(HyGCodeType.M104, HyExtrudeSelection.HyExtrudeRight, oControlData.Value, false);
                    break;
            }

            // Runs only when a case added a fragment, so an unmatched type adds nothing. For
            // example, a fan speed of 128 at layer 10 first adds "M106 S128 ", which becomes -s
            // layerControl:10="M106 S128" followed by a space.
            if (m_ArrGode.Count > beforeIndex)
            {
                strTemp = m_ArrGode[beforeIndex];
                m_ArrGode.RemoveAt(beforeIndex);
                strTemp = strTemp.TrimEnd();


                // With the raft enabled and adhesion set to "Raft", the layer number written is
                // LayerIndex minus 5, so layer 10 becomes 5.
                if (HyPrintSettingManager.GetInstance().RaftUse == true && HyPrintSettingManager.GetInstance().Platfrom_adhesion == "Raft")
                {
                    _AddGcode(string.Format("-s {0}:{1}=\"{2}\"", HyResultCodeName.layerControl.ToString(), (oControlData.LayerIndex - 5), strTemp));
                }
                else
                {
                    _AddGcode(string.Format("-s {0}:{1}=\"{2}\"", HyResultCodeName.layerControl.ToString(), oControlData.LayerIndex, strTemp));
                }
            }
        }

        /// <summary>
        /// Appends "##" when HyValue.bDualExtrusion is set and "#" otherwise, after the last
        /// fragment's trailing space.
        /// </summary>
        public override string ToExport()
        {
            string strResult = base.ToExport();

            strResult += (HyValue.bDualExtrusion) ? "##" : "#";

            return strResult;
        }
    }

    /// <summary>
    /// Holds one G0/G1 line's axes; any axis absent from the tokens stays NaN, while F falls back
    /// to DEFAULT_FEEDRATE.
    /// </summary>
    class HyParsedGcode
    {
        public static float DEFAULT_FEEDRATE = 1000.0f;
        public static float UNDEF = float.NaN;

        public HyGCodeType GCode;

        public float X;
        public float Y;
        public float Z;
        public float E;
        public float F;

        /// <summary>
        /// A null array leaves every field at its default, which the estimator uses as the starting
        /// position. The command token itself begins with 'G' and matches no case, and an empty
        /// token would throw at strParam[0].
        /// </summary>
        public HyParsedGcode(string[] arrArgument)
        {
            X = UNDEF;
            Y = UNDEF;
            Z = UNDEF;
            E = UNDEF;
            F = DEFAULT_FEEDRATE;

            if (arrArgument == null)
            {
                return;
            }

            foreach (var strParam in arrArgument)
            {
                char c = strParam[0];
                switch (c)
                {
                    case 'X':
                        {
                            X = HyConvert.FloatParse(strParam.Substring(1));
                            break;
                        }
                    case 'Y':
                        {
                            Y = HyConvert.FloatParse(strParam.Substring(1));
                            break;
                        }
                    case 'E':
                        {
                            E = HyConvert.FloatParse(strParam.Substring(1));
                            break;
                        }
                    case 'Z':
                        {
                            Z = HyConvert.FloatParse(strParam.Substring(1));
                            break;
                        }
                    case 'F':
                        {
                            F = HyConvert.FloatParse(strParam.Substring(1));
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Walks a G-code file once, comparing each G0/G1 line with the previous one and adding move
    /// times in seconds.
    /// </summary>
    public class HyTimeEstimate
    {
        public void AnalyzerGCode(string strPath)
        {
            if (!System.IO.File.Exists(strPath))
            {
                return;
            }

            var gcodeArr = System.IO.File.ReadAllLines(strPath);
            // The starting position has every axis NaN, so the first line adds no XY time.
            HyParsedGcode oldGCode = new HyParsedGcode(null);

            float fFeedrate = HyParsedGcode.DEFAULT_FEEDRATE;
            float fArgE = 0;
            double dTempTotalTime = 0.0;

            // Feedrates are per minute, and dividing by 60 gives units per second, so the times
            // come out in seconds.
            float fFeedratePerMinute = 60.0f;

            foreach (var code in gcodeArr)
            {
                string[] arrCodeData = ParseLine(code);

                if (arrCodeData == null)
                {
                    continue;
                }

                // Enum.Parse throws if the first token is not a HyGCodeType name, which ends the
                // whole analysis.
                var gcode = (HyGCodeType)System.Enum.Parse(typeof(HyGCodeType), arrCodeData[0]);

                var newGCode = new HyParsedGcode(arrCodeData);
                newGCode.GCode = gcode;

                double dTempTime = 0.0;

                // FeedRate Change
                if (newGCode.F != HyParsedGcode.DEFAULT_FEEDRATE)
                {
                    // The running feedrate changes only when a line's F differs from the default,
                    // since lines without F also report the default.
                    fFeedrate = newGCode.F;
                }
                
                // Distance Calculate
                float deltaX = System.Math.Abs(newGCode.X - oldGCode.X);
                float deltaY = System.Math.Abs(newGCode.Y - oldGCode.Y);
                float deltaZ = System.Math.Abs(newGCode.Z - oldGCode.Z);
                float deltaE = System.Math.Abs(newGCode.E - oldGCode.E);

                // Comparisons with NaN are false, so extrusion counts only when both this line and
                // the previous one carry E and the values differ.
                bool bMovement = (deltaE > 0);
                bool bConditionX = false;
                bool bConditionY = false;
                double dDistance = 0.0;

                if (float.IsNaN(newGCode.X) == false && float.IsNaN(oldGCode.X) == false)
                {
                    bConditionX = true;
                }

                if ((float.IsNaN(newGCode.Y) == false) && (float.IsNaN(oldGCode.Y) == false))
                {
                    bConditionY = true;
                }

                // An XY move needs X and Y on both lines. Moving 30 units at F1800 takes 30 /
                // (1800 / 60) = 1 second.
                if (bConditionX == true && bConditionY == true)
                {
                    dDistance = System.Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    dTempTime = dDistance / (fFeedrate / fFeedratePerMinute);
                }
                else if (bMovement == true)
                {
                    // Extrusion-only lines are timed by the E change since fArgE, the last E seen
                    // on an extruding line.
                    dDistance = System.Math.Abs(newGCode.E - fArgE);
                    dTempTime = dDistance / (fFeedrate / fFeedratePerMinute);
                }

                if (bMovement == true)
                {
                    fArgE = newGCode.E;
                }

                // This also discards NaN times, since NaN > 0 is false.
                if (dTempTime > 0)
                {
                    dTempTotalTime += dTempTime;
                }

                // The next comparison is made against this line; an axis it lacks keeps the last
                // position, as G-code moves are modal.
                if (float.IsNaN(newGCode.X)) newGCode.X = oldGCode.X;
                if (float.IsNaN(newGCode.Y)) newGCode.Y = oldGCode.Y;
                // E and Z are not carried over, so the next comparison uses this line's E and Z
                // even when they are NaN.
                oldGCode = newGCode;
            }
            
            int nHour, nMin, nSec;
            double totalTime = dTempTotalTime;

            // Splits total seconds into parts; 3725 seconds gives 1 hour, 2 minutes and 5 seconds.
            nHour = (int)(totalTime / 60.0 / 60.0);
            nMin = (int)((totalTime / 60.0) % 60.0);
            nSec = (int)(totalTime % 60.0);
            HyTrace.WriteLineInfo("<*** %s ***>", System.IO.Path.GetFileNameWithoutExtension(strPath));

            HyTrace.WriteLineInfo("TotalTime = %f", dTempTotalTime);
            HyTrace.WriteLineInfo("%d::%d::%d", nHour, nMin, nSec);
        }

        /// <summary>
        /// Solves distance = speed·t + accele·t²/2 for t; with speed 0, accele 2 and distance 1 it
        /// returns 1. accele must be nonzero.
        /// </summary>
        double CalcTimeWithAccel(double accele, double speed, double distance)
        {
            double results = (System.Math.Sqrt(speed * speed + 2 * accele * distance) - speed) / accele;
            return results;
        }

        /// <summary>
        /// Returns space-split tokens for lines starting with G0 or G1 and null for every other
        /// line, which the caller skips.
        /// </summary>
        string[] ParseLine(string strCmd)
        {
            if(strCmd.StartsWith(HyGCodeType.G0.ToString()) == true || strCmd.StartsWith(HyGCodeType.G1.ToString()) == true)
            {
                string[] arrResults = strCmd.Split(' ');

                return arrResults;
            }

            return null;
        }
    }
}
