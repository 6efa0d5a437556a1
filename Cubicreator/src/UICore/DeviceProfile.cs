/*
 * Holds one printer's settings and moves them between memory and an INI file through WinApi.GetIni
 * and WinApi.SetIni. The settings cover print volume, bed offsets, nozzle and filament sizes,
 * extruder materials, and minimum/maximum limits for temperatures, speeds and fan cooling. fLimit
 * and nLimit are float and integer min/max pairs that also parse the "min_max" text stored in the
 * file, and DeviceProfile keeps one of them for each limited setting. A profile is filled from
 * built-in constants by CreateDefaultProfile or from a file by LoadDeviceProfile, and
 * SaveDeviceProfile writes every loaded key to a chosen file. LoadDeviceProfile also remembers the
 * file path, and the nozzle size, filament diameter and material setters write each new value to
 * that remembered file at once.
 */
using System.Data;
using System.Data.SqlTypes;
using System;

using Cubicreator.ThirdParty;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.UICore
{
    /// <summary>
    /// Float minimum/maximum pair used by DeviceProfile for temperature, speed and fan limits.
    /// Nothing checks that Minimum is not greater than Maximum, and the parameterless constructor
    /// leaves both at 0.
    /// </summary>
    public class fLimit
    {
        #region "Members"

        private float m_fMinimum;
        private float m_fMaximum;        
  
        #endregion

        #region "Constructor"

        public fLimit()
        {
        }

        public fLimit(float fmin, float fmax)
        {
            this.m_fMinimum = fmin;
            this.m_fMaximum = fmax;
        }

        #endregion

        #region "Properties"

        public float Minimum
        {
            get { return this.m_fMinimum;  }
            set { this.m_fMinimum = value; }
        }

        public float Maximum
        {
            get { return this.m_fMaximum;  }
            set { this.m_fMaximum = value; }
        }

        #endregion

        #region "Static Function"

        /// <summary>
        /// Reads the "min_max" form that SaveDeviceProfile writes. "100_260", for example, gives
        /// Minimum 100 and Maximum 260. A false result means the text was null, empty or held no
        /// '_'. LoadDeviceProfile only takes the parsed value when the result is true.
        /// </summary>
        public static bool TryParse(string strText, out fLimit value)
        {
            String[] strRange;
            float fValue = 0;

            // The out parameter is set before any early return, so every path hands the caller a
            // fresh, non-null pair, with 0 and 0 on failure. Because each call builds a new
            // instance, a caller that reuses one variable across calls still gets a separate
            // object each time.
            value = new fLimit(0, 0);

            if (string.IsNullOrEmpty(strText))
                return false;

            // 값은 _ 문자형으로 구분되어 있으며 두개의 값이어야 함
            strRange = strText.Split('_');

            // Text with no '_' at all, such as "260", yields a single piece and is rejected.
            if (strRange.Length < 2)
                return false;

            // Only a split into exactly two pieces is parsed. Text with three or more pieces, such
            // as "1_2_3", skips this block and reaches the return below with both bounds still 0.
            if (strRange.Length == 2)
            {
                // Each bound is taken only when HyConvert reports success, so a piece that fails
                // to parse leaves that bound at 0 without changing the result.
                if (HyConvert.TryParse(strRange[0], out fValue))
                {
                    value.m_fMinimum = fValue;
                }
                if (HyConvert.TryParse(strRange[1], out fValue))
                {
                    value.m_fMaximum = fValue;
                }
            }

            // True here means only that the text had a '_' separator, not that both numbers were
            // read. "abc_260" returns true with Minimum 0 and Maximum 260.
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Integer counterpart of fLimit with the same constructors, properties and parsing rules.
    /// DeviceProfile uses it only for the two fan-speed limits.
    /// </summary>
    public class nLimit
    {
        #region "Members"

        private int m_nMinimum;
        private int m_nMaximum;

        #endregion

        #region "Constructor"

        public nLimit()
        {
        }

        public nLimit(int nmin, int nmax)
        {
            this.m_nMinimum = nmin;
            this.m_nMaximum = nmax;
        }

        #endregion

        #region "Properties"

        public int Minimum
        {
            get { return this.m_nMinimum;  }
            set { this.m_nMinimum = value; }
        }

        public int Maximum
        {
            get { return this.m_nMaximum;  }
            set { this.m_nMaximum = value; }
        }

        #endregion

        #region "Static Function"

        /// <summary>
        /// Follows the same steps as fLimit.TryParse, parsing each piece as an int through
        /// HyConvert's int overload. For example, "10_100" gives Minimum 10 and Maximum 100.
        /// </summary>
        public static bool TryParse(string strText, out nLimit value)
        {
            String[] strRange;
            int nValue = 0;


            // Assigned first for the same reason as in fLimit: a failed call still returns a new
            // 0/0 pair, never null.
            value = new nLimit(0, 0);

            if (string.IsNullOrEmpty(strText))
                return false;

            // 값은 _ 문자형으로 구분되어 있으며 두개의 값이어야 함
            strRange = strText.Split('_');

            // A single value without '_' is rejected, so LoadDeviceProfile keeps the fan limit it
            // already had.
            if (strRange.Length < 2)
                return false;

            // Three or more pieces skip parsing and still return true with both bounds at 0, as in
            // fLimit. A piece that fails to parse likewise leaves its bound at 0.
            if (strRange.Length == 2)
            {
                if (HyConvert.TryParse(strRange[0], out nValue))
                {
                    value.m_nMinimum = nValue;
                }
                if (HyConvert.TryParse(strRange[1], out nValue))
                {
                    value.m_nMaximum = nValue;
                }
            }

            return true;
        }

        #endregion
    }

    /// <summary>
    /// One printer's profile. Plain fields are copied in and out of INI keys under the Machine,
    /// Filament, TemperatureLimitation, SpeedLimitation and CoolLimitation sections. The keys
    /// LoadDeviceProfile reads and SaveDeviceProfile writes have the same names, so a saved file
    /// loads back into the same fields.
    /// </summary>
    [Serializable()]
    public class DeviceProfile
    {
        #region "Members"

        /// <summary>
        /// Taken from Machine/printerModel on load, after trimming.
        /// </summary>
        private string m_strPrinterModelName = String.Empty;

        private float m_fPrintAreaWidth;
        private float m_fPrintAreaDepth;
        private float m_fPrintAreaHeight;
        private float m_fBedLeftPosition;
        private float m_fBedFrontPosition;
        /// <summary>
        /// Loaded from and saved to the Machine/extruderStep key.
        /// </summary>
        private float m_fExtStep;
        private float m_fNozzleSize;
        private float m_fAcceleration;
        private float m_fFilamentDiameter;
        /// <summary>
        /// The two home-line margins are read, written and defaulted only through these fields,
        /// never through their properties.
        /// </summary>
        private float m_homelineMarginX;
        private float m_homelineMarginY;

        /// <summary>
        /// An empty string stands for no material. LoadDeviceProfile turns a stored "NONE" into an
        /// empty string.
        /// </summary>
        private String m_strLeftExtruderMaterial = String.Empty;
        private String m_strRightExtruderMaterial = String.Empty;
        private String m_strReservedExtruderMaterial1 = String.Empty;
        private String m_strReservedExtruderMaterial2 = String.Empty;
        private String m_strReservedExtruderMaterial3 = String.Empty;
        private String m_strReservedExtruderMaterial4 = String.Empty;

        /// <summary>
        /// Set only by LoadDeviceProfile, and it stays String.Empty until then. The nozzle size,
        /// filament diameter and material setters write to this path, while SaveDeviceProfile
        /// writes to its own argument and leaves this field unchanged.
        /// </summary>
        private String m_strFilePath = string.Empty;

        // Rule
        private fLimit m_fExtruderTempLimit = new fLimit(); // 100 ~ 260
        /// <summary>
        /// Each limit field starts as its own 0/0 instance. CreateDefaultProfile changes these
        /// instances in place, while LoadDeviceProfile and the property setters replace them with
        /// new ones. The ranges noted on these lines are the values CreateDefaultProfile sets.
        /// </summary>
        private fLimit m_fBedTempLimit = new fLimit();         // 50 ~ 120
        private fLimit m_fChamberTempLimit = new fLimit();     // 0 ~ 55

        private fLimit m_fPrintSpeedLimit = new fLimit();      // 10 ~ 300
        private fLimit m_fMoveSpeedLimit = new fLimit();       // 10 ~ 300
        private fLimit m_fInset0SpeedLimit = new fLimit();
        private fLimit m_fInsetXSpeedLimit = new fLimit();     // 10 ~ 300
        private fLimit m_fInitialLayerSpeedLimit = new fLimit();
        private fLimit m_fInfillSpeedLimit = new fLimit();     // 10 ~ 300
        private fLimit m_fRetractionSpeedLimit = new fLimit();
        private fLimit m_fAccelerationSpeedLimit = new fLimit();
        
        /// <summary>
        /// The fan-speed limits use nLimit, so they are read from and written to the file as whole
        /// numbers.
        /// </summary>
        private nLimit m_nFanSpeedMinLimit = new nLimit();
        private nLimit m_nFanSpeedMaxLimit = new nLimit();
        private fLimit m_fMinimumFanFeedRateLimit = new fLimit();
        private fLimit m_fMinimumFanLayerTimeLimit = new fLimit(); // 1 ~ 100
        private fLimit m_fFanFullHeightLimit = new fLimit(); // 0 ~ 180
        #endregion

        #region "Properties"

        public String PrinterModelName
        {
            get { return this.m_strPrinterModelName;  }
            set { this.m_strPrinterModelName = value;  }
        }

        public float PrintAreaWidth
        {
            get { return this.m_fPrintAreaWidth; }
            set { this.m_fPrintAreaWidth = value; }
        }

        public float PrintAreaDepth
        {
            get { return this.m_fPrintAreaDepth; }
            set { this.m_fPrintAreaDepth = value; }
        }

        public float PrintAreaHeight
        {
            get { return this.m_fPrintAreaHeight; }
            set { this.m_fPrintAreaHeight = value; }
        }

        public float BedLeftPosition
        {
            get { return this.m_fBedLeftPosition;  }
            set { this.m_fBedLeftPosition = value; }
        }

        public float BedFrontPosition
        {
            get { return this.m_fBedFrontPosition;  }
            set { this.m_fBedFrontPosition = value; }
        }

        public float ExtStep
        {
            get { return this.m_fExtStep;  }
            set { this.m_fExtStep = value; }
        }

        /// <summary>
        /// Unlike most properties here, the setter also saves to the INI file right away.
        /// </summary>
        public float NozzleSize
        {
            get { return this.m_fNozzleSize; }
            set
            {
                this.m_fNozzleSize = value;
                // The value is written with two decimals in the current culture, so 0.4 becomes
                // "0.40". LoadDeviceProfile goes through this setter, so loading a profile
                // rewrites nozzleSize in the file it came from in this format.
                WinApi.SetIni(m_strFilePath, "Machine", "nozzleSize", value.ToString("F2"));
            }
        }

        public float Acceleration
        {
            get { return this.m_fAcceleration; }
            set { this.m_fAcceleration = value; }
        }

        /// <summary>
        /// Also saved to the INI file on every set. LoadDeviceProfile assigns the field directly,
        /// so loading does not trigger this write.
        /// </summary>
        public float FilamentDiameter
        {
            get { return this.m_fFilamentDiameter;  }
            set 
            {
                this.m_fFilamentDiameter = value;
                // Uses the same two-decimal format as NozzleSize, for example 1.75 becomes "1.75"
                // and 3 becomes "3.00".
                WinApi.SetIni(m_strFilePath, "Machine", "filamentDiameter", value.ToString("F2"));
            }
        }

        public float HomeLineMarginX
        {
            get { return m_homelineMarginX; }
            set { m_homelineMarginX = value; }
        }

        public float HomeLineMarginY
        {
            get { return m_homelineMarginY; }
            set { m_homelineMarginY = value; }
        }


        /// <summary>
        /// This setter and the five material setters below each save their value to the Filament
        /// section of the remembered file as soon as it is set. Because LoadDeviceProfile goes
        /// through them after mapping "NONE" to an empty string, a load writes back an empty value
        /// where the file had "NONE".
        /// </summary>
        public String LeftExtruderMaterial
        {
            get { return this.m_strLeftExtruderMaterial;  }
            set 
            {
                this.m_strLeftExtruderMaterial = value;
                WinApi.SetIni(m_strFilePath, "Filament", "leftExtruder_Material", this.m_strLeftExtruderMaterial);
            }
        }

        public String RightExtruderMaterial
        {
            get { return this.m_strRightExtruderMaterial; }
            set 
            {
                this.m_strRightExtruderMaterial = value;
                WinApi.SetIni(m_strFilePath, "Filament", "rightExtruder_Material", this.m_strRightExtruderMaterial);
            }
        }

        public String ReservedExtruderMaterial1
        {
            get { return this.m_strReservedExtruderMaterial1; }
            set 
            {
                this.m_strReservedExtruderMaterial1 = value;
                WinApi.SetIni(m_strFilePath, "Filament", "reserved1Extruder_Material", this.m_strReservedExtruderMaterial1);
            }
        }

        public String ReservedExtruderMaterial2
        {
            get { return this.m_strReservedExtruderMaterial2; }
            set
            {
                this.m_strReservedExtruderMaterial2 = value;
                WinApi.SetIni(m_strFilePath, "Filament", "reserved2Extruder_Material", this.m_strReservedExtruderMaterial2);
            }
        }

        public String ReservedExtruderMaterial3
        {
            get { return this.m_strReservedExtruderMaterial3; }
            set 
            {
                this.m_strReservedExtruderMaterial3 = value;
                WinApi.SetIni(m_strFilePath, "Filament", "reserved3Extruder_Material", this.m_strReservedExtruderMaterial3);
            }
        }
        
        public String ReservedExtruderMaterial4
        {
            get { return this.m_strReservedExtruderMaterial4; }
            set 
            {
                this.m_strReservedExtruderMaterial4 = value;
                WinApi.SetIni(m_strFilePath, "Filament", "reserved4Extruder_Material", this.m_strReservedExtruderMaterial4);
            }
        }

        /// <summary>
        /// Like the other limit properties, the getter returns the profile's own instance, so
        /// changing Minimum or Maximum on it changes the profile directly. The setter stores the
        /// given reference as it is, with no copy, no range check and no write to the file.
        /// </summary>
        public fLimit ExtruderTempLimit
        {
            get { return this.m_fExtruderTempLimit; }
            set { this.m_fExtruderTempLimit = value; }
        }

        public fLimit BedTempLimit
        {
            get { return this.m_fBedTempLimit; }
            set { this.m_fBedTempLimit = value; }
        }

        public fLimit ChamberTempLimit
        {
            get { return this.m_fChamberTempLimit; }
            set { this.m_fChamberTempLimit = value; }
        }

        public fLimit PrintSpeedLimit
        {
            get { return this.m_fPrintSpeedLimit; }
            set { this.m_fPrintSpeedLimit = value; }
        }

        public fLimit MoveSpeedLimit
        {
            get { return this.m_fMoveSpeedLimit; }
            set { this.m_fMoveSpeedLimit = value; }
        }

        public fLimit Inset0SpeedLimit
        {
            get { return this.m_fInset0SpeedLimit; }
            set { this.m_fInset0SpeedLimit = value; }
        }

        public fLimit InsetXSpeedLimit
        {
            get { return this.m_fInsetXSpeedLimit; }
            set { this.m_fInsetXSpeedLimit = value; }
        }

        public fLimit InitialLayerSpeedLimit
        {
            get { return this.m_fInitialLayerSpeedLimit; }
            set { this.m_fInitialLayerSpeedLimit = value; }
        }

        public fLimit InfillSpeedLimit
        {
            get { return this.m_fInfillSpeedLimit; }
            set { this.m_fInfillSpeedLimit = value; }
        }

        public fLimit RetractionSpeedLimit
        {
            get { return this.m_fRetractionSpeedLimit; }
            set { this.m_fRetractionSpeedLimit = value; }
        }

        public fLimit AccelerationLimit
        {
            get { return this.m_fAccelerationSpeedLimit; }
            set { this.m_fAccelerationSpeedLimit = value; }
        }

        /// <summary>
        /// This and FanSpeedMaxLimit are integer pairs, saved and loaded under CoolLimitation as
        /// "min_max".
        /// </summary>
        public nLimit FanSpeedMinLimit
        {
            get { return this.m_nFanSpeedMinLimit; }
            set { this.m_nFanSpeedMinLimit = value; }
        }

        public nLimit FanSpeedMaxLimit
        {
            get { return this.m_nFanSpeedMaxLimit; }
            set { this.m_nFanSpeedMaxLimit = value; }
        }

        public fLimit MinimumFanLayerTimeLimit
        {
            get { return this.m_fMinimumFanLayerTimeLimit; }
            set { this.m_fMinimumFanLayerTimeLimit = value; }
        }

        public fLimit FanFullHeightLimit
        {
            get { return this.m_fFanFullHeightLimit; }
            set { this.m_fFanFullHeightLimit = value; }
        }

        #endregion

        #region "Constructor"
        /// <summary>
        /// A new profile has zero sizes, empty strings and 0/0 limits until CreateDefaultProfile or
        /// LoadDeviceProfile fills it.
        /// </summary>
        public DeviceProfile()
        {
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Fills the profile from fixed constants for the one device value the switch handles. It
        /// writes the backing fields directly, so no INI file is touched and m_strFilePath is not
        /// used.
        /// </summary>
        public void CreateDefaultProfile(VelvovikProduct device)
        {
            switch (device)
            {
                case VelvovikProduct._3DP_110F:
                    this.m_strPrinterModelName = "3DP-110F";

                    this.m_fPrintAreaWidth = 240;
                    this.m_fPrintAreaDepth = 190;
                    this.m_fPrintAreaHeight = 200;

                    this.m_fBedLeftPosition = 16.75f;
                    this.m_fBedFrontPosition = 4;

                    // The extruder step and nozzle size are set here, but acceleration, filament
                    // diameter and the acceleration limit are not; they keep whatever values the
                    // profile already had.
                    this.m_fExtStep = 127;
                    this.m_fNozzleSize = 0.4f;

                    this.m_homelineMarginX = -1;
                    this.m_homelineMarginY = -1;


                    this.m_strLeftExtruderMaterial = "ABS";
                    this.m_strRightExtruderMaterial = "ABS";
                    // The reserved slots are cleared to empty, which SaveDeviceProfile writes out
                    // as empty values.
                    this.m_strReservedExtruderMaterial1 = String.Empty;
                    this.m_strReservedExtruderMaterial2 = String.Empty;
                    this.m_strReservedExtruderMaterial3 = String.Empty;
                    this.m_strReservedExtruderMaterial4 = String.Empty;

                    // 온도
                    this.m_fExtruderTempLimit.Minimum = 100; 
                    // The limits are changed in place on the existing instances, so any code
                    // holding a reference from a limit getter sees the new bounds.
                    this.m_fExtruderTempLimit.Maximum = 260;
                    this.m_fBedTempLimit.Minimum = 50; 
                    this.m_fBedTempLimit.Maximum = 120; 
                    this.m_fChamberTempLimit.Minimum = 0; 
                    this.m_fChamberTempLimit.Maximum = 55; 

                    // 속도
                    this.m_fPrintSpeedLimit.Minimum = 10; 
                    this.m_fPrintSpeedLimit.Maximum = 300; 
                    this.m_fMoveSpeedLimit.Minimum = 10; 
                    this.m_fMoveSpeedLimit.Maximum = 300; 
                    this.m_fInsetXSpeedLimit.Minimum = 10; 
                    this.m_fInsetXSpeedLimit.Maximum = 300; 
                    this.m_fInset0SpeedLimit.Minimum = 10; 
                    this.m_fInset0SpeedLimit.Maximum = 100; 
                    this.m_fInitialLayerSpeedLimit.Minimum = 10; 
                    this.m_fInitialLayerSpeedLimit.Maximum = 30; 
                    this.m_fInfillSpeedLimit.Minimum = 10; 
                    this.m_fInfillSpeedLimit.Maximum = 300;
                    this.m_fRetractionSpeedLimit.Minimum = 10;
                    this.m_fRetractionSpeedLimit.Maximum = 100; 

                    // 냉각
                    this.m_nFanSpeedMinLimit.Minimum = 10; 
                    this.m_nFanSpeedMinLimit.Maximum = 100; 
                    this.m_nFanSpeedMaxLimit.Minimum = 10; 
                    this.m_nFanSpeedMaxLimit.Maximum = 100; 
                    this.m_fMinimumFanLayerTimeLimit.Minimum = 1; 
                    this.m_fMinimumFanLayerTimeLimit.Maximum = 100; 
                    this.m_fFanFullHeightLimit.Minimum = 0; 
                    this.m_fFanFullHeightLimit.Maximum = 180;
                    break;

                // Any other device value leaves every field as it was.
                default:
                    break;
            }



        }

        /// <summary>
        /// Reads every key from the INI file at strFilePath into the profile. Each numeric key
        /// replaces the current value only when it parses, so missing or unreadable keys keep the
        /// values from the constructor, CreateDefaultProfile or an earlier load. It returns false
        /// only when an exception is thrown, after logging it.
        /// </summary>
        public bool LoadDeviceProfile(String strFilePath)
        {
            
            try
            {
                float fValue = 0;
                // Both are placeholders. Each TryParse call overwrites them with a fresh instance,
                // so each limit property ends up with its own object.
                fLimit limitCheck = new fLimit(0, 0);
                nLimit intLimitCheck = new nLimit(0, 0);

                // The path must be stored before any setter runs, because the NozzleSize and
                // material setters below write back to m_strFilePath during this load.
                this.m_strFilePath = strFilePath;

                // 변수
                #region "기계"

                this.PrinterModelName = WinApi.GetIni(strFilePath, "Machine", "printerModel").Trim();

                // Each Machine value goes through HyConvert.TryParse after trimming. A key whose
                // text does not parse leaves the property unchanged instead of setting it to 0.
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "printAreaWidth").Trim(), out fValue))
                {
                    this.PrintAreaWidth = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "printAreaDepth").Trim(), out fValue))
                {
                    this.PrintAreaDepth = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "printAreaHeight").Trim(), out fValue))
                {
                    this.PrintAreaHeight = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "bedLeft").Trim(), out fValue))
                {
                    this.BedLeftPosition = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "bedFront").Trim(), out fValue))
                {
                    this.BedFrontPosition = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "extruderStep").Trim(), out fValue))
                {
                    this.ExtStep = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "nozzleSize").Trim(), out fValue))
                {
                    // Setting the property, not the field, makes the setter rewrite nozzleSize in
                    // this same file in its two-decimal form.
                    this.NozzleSize = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "acceleration").Trim(), out fValue))
                {
                    // These four values go straight to their fields, so, unlike NozzleSize,
                    // loading them writes nothing back to the file.
                    this.m_fAcceleration = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "filamentDiameter").Trim(), out fValue))
                {
                    this.m_fFilamentDiameter = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "homeline_marginX").Trim(), out fValue))
                {
                    this.m_homelineMarginX = fValue;
                }
                if (HyConvert.TryParse(WinApi.GetIni(strFilePath, "Machine", "homeline_marginY").Trim(), out fValue))
                {
                    this.m_homelineMarginY = fValue;
                }

                // The stored text "NONE" marks an empty slot and becomes an empty string in
                // memory. Comparison is exact and case-sensitive after trimming, so "none" is kept
                // as a material name.
                String strMaterial = WinApi.GetIni(strFilePath, "Filament", "leftExtruder_Material").Trim();
                // Assigning through the property makes the setter write the mapped value back, so
                // a stored "NONE" becomes an empty value in the file.
                this.LeftExtruderMaterial = strMaterial.Equals("NONE") ? String.Empty : strMaterial;

                strMaterial = WinApi.GetIni(strFilePath, "Filament", "rightExtruder_Material").Trim();
                this.RightExtruderMaterial = strMaterial.Equals("NONE") ? String.Empty : strMaterial;

                strMaterial = WinApi.GetIni(strFilePath, "Filament", "reserved1Extruder_Material").Trim();
                this.ReservedExtruderMaterial1 = strMaterial.Equals("NONE") ? String.Empty : strMaterial;

                strMaterial = WinApi.GetIni(strFilePath, "Filament", "reserved2Extruder_Material").Trim();
                this.ReservedExtruderMaterial2 = strMaterial.Equals("NONE") ? String.Empty : strMaterial;

                strMaterial = WinApi.GetIni(strFilePath, "Filament", "reserved3Extruder_Material").Trim();
                this.ReservedExtruderMaterial3 = strMaterial.Equals("NONE") ? String.Empty : strMaterial;

                strMaterial = WinApi.GetIni(strFilePath, "Filament", "reserved4Extruder_Material").Trim();
                this.ReservedExtruderMaterial4 = strMaterial.Equals("NONE") ? String.Empty : strMaterial;

                String tempLimit = WinApi.GetIni(strFilePath, "TemperatureLimitation", "tempExtruderLimit").Trim();
                // A limit is replaced only when TryParse returns true. When it returns false, the
                // property keeps its previous instance, not the 0/0 pair TryParse produced.
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.ExtruderTempLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "TemperatureLimitation", "tempBedLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.BedTempLimit = limitCheck;
                }
                
                tempLimit = WinApi.GetIni(strFilePath, "TemperatureLimitation", "tempChamberLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.ChamberTempLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "SpeedLimitation", "printSpeedLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.PrintSpeedLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "SpeedLimitation", "moveSpeedLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.MoveSpeedLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "SpeedLimitation", "inset0SpeedLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.Inset0SpeedLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "SpeedLimitation", "insetXSpeedLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.InsetXSpeedLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "SpeedLimitation", "initialLayerSpeedLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.InitialLayerSpeedLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "SpeedLimitation", "infillSpeedLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.InfillSpeedLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "SpeedLimitation", "retractionSpeedLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.RetractionSpeedLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "SpeedLimitation", "accelerationSpeedLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.AccelerationLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "CoolLimitation", "fanSpeedMinLimit").Trim();
                // The fan-speed limits are parsed as integers. A stored "10.5_100" depends on
                // whether HyConvert's int overload accepts "10.5".
                if (nLimit.TryParse(tempLimit, out intLimitCheck))
                {
                    this.FanSpeedMinLimit = intLimitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "CoolLimitation", "fanSpeedMaxLimit").Trim();
                if (nLimit.TryParse(tempLimit, out intLimitCheck))
                {
                    this.FanSpeedMaxLimit = intLimitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "CoolLimitation", "minimalFanLayerTimeLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    // The file key is minimalFanLayerTimeLimit while the property is
                    // MinimumFanLayerTimeLimit. SaveDeviceProfile uses the same key, so the two
                    // methods stay matched.
                    this.MinimumFanLayerTimeLimit = limitCheck;
                }

                tempLimit = WinApi.GetIni(strFilePath, "CoolLimitation", "fan_full_heightLimit").Trim();
                if (fLimit.TryParse(tempLimit, out limitCheck))
                {
                    this.FanFullHeightLimit = limitCheck;
                }
                #endregion
            }

            catch (Exception ex)
            {
                // Any exception ends the load here. Fields and file write-backs completed before
                // the failing key are kept, so the profile may end up partly loaded.
                HyTrace.WriteLine("Device Profile Load Error : " + ex.Message);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Writes every key that LoadDeviceProfile reads to strFilePath, which may differ from the
        /// remembered m_strFilePath, and leaves that field unchanged. Returns false only after
        /// logging an exception.
        /// </summary>
        public bool SaveDeviceProfile(String strFilePath)
        {
            try
            {
                String strToWrite = String.Empty;

                // 변수
                #region "기계"
                WinApi.SetIni(strFilePath, "Machine", "printerModel", PrinterModelName);
                // Plain ToString() uses the current culture's default float format, not the
                // two-decimal form the NozzleSize and FilamentDiameter setters write. 0.4, for
                // example, is saved as "0.4" here.
                WinApi.SetIni(strFilePath, "Machine", "printAreaWidth", PrintAreaWidth.ToString());
                WinApi.SetIni(strFilePath, "Machine", "printAreaDepth", PrintAreaDepth.ToString());
                WinApi.SetIni(strFilePath, "Machine", "printAreaHeight", PrintAreaHeight.ToString());
                WinApi.SetIni(strFilePath, "Machine", "bedLeft", BedLeftPosition.ToString());
                WinApi.SetIni(strFilePath, "Machine", "bedFront", BedFrontPosition.ToString());
                WinApi.SetIni(strFilePath, "Machine", "extruderStep", ExtStep.ToString());
                WinApi.SetIni(strFilePath, "Machine", "nozzleSize", NozzleSize.ToString());
                WinApi.SetIni(strFilePath, "Machine", "acceleration", Acceleration.ToString());
                WinApi.SetIni(strFilePath, "Machine", "filamentDiameter", FilamentDiameter.ToString());
                // The home-line margins are written from their fields, matching how
                // LoadDeviceProfile reads them.
                WinApi.SetIni(strFilePath, "Machine", "homeline_marginX", m_homelineMarginX.ToString());
                WinApi.SetIni(strFilePath, "Machine", "homeline_marginY", m_homelineMarginY.ToString());
                // Material names are written as they are, so an empty slot is saved as an empty
                // value, not "NONE". LoadDeviceProfile reads both as an empty string.
                WinApi.SetIni(strFilePath, "Filament", "leftExtruder_Material", LeftExtruderMaterial);
                WinApi.SetIni(strFilePath, "Filament", "rightExtruder_Material", RightExtruderMaterial);
                WinApi.SetIni(strFilePath, "Filament", "reserved1Extruder_Material", ReservedExtruderMaterial1);
                WinApi.SetIni(strFilePath, "Filament", "reserved2Extruder_Material", ReservedExtruderMaterial2);
                WinApi.SetIni(strFilePath, "Filament", "reserved3Extruder_Material", ReservedExtruderMaterial3);
                WinApi.SetIni(strFilePath, "Filament", "reserved4Extruder_Material", ReservedExtruderMaterial4);

                // 온도
                strToWrite = String.Format("{0}_{1}", this.ExtruderTempLimit.Minimum, this.ExtruderTempLimit.Maximum);
                // Limits are saved as "min_max", such as "100_260", which is the exact two-piece
                // form fLimit.TryParse accepts when loading.
                WinApi.SetIni(strFilePath, "TemperatureLimitation", "tempExtruderLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.BedTempLimit.Minimum, this.BedTempLimit.Maximum);
                WinApi.SetIni(strFilePath, "TemperatureLimitation", "tempBedLimit", strToWrite);
                
                strToWrite = String.Format("{0}_{1}", this.ChamberTempLimit.Minimum, this.ChamberTempLimit.Maximum);
                WinApi.SetIni(strFilePath, "TemperatureLimitation", "tempChamberLimit", strToWrite);

                // 속도
                strToWrite = String.Format("{0}_{1}", this.PrintSpeedLimit.Minimum, this.PrintSpeedLimit.Maximum);
                WinApi.SetIni(strFilePath, "SpeedLimitation", "printSpeedLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.MoveSpeedLimit.Minimum, this.MoveSpeedLimit.Maximum);
                WinApi.SetIni(strFilePath, "SpeedLimitation", "moveSpeedLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.Inset0SpeedLimit.Minimum, this.Inset0SpeedLimit.Maximum);
                WinApi.SetIni(strFilePath, "SpeedLimitation", "inset0SpeedLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.InsetXSpeedLimit.Minimum, this.InsetXSpeedLimit.Maximum);
                WinApi.SetIni(strFilePath, "SpeedLimitation", "insetXSpeedLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.InitialLayerSpeedLimit.Minimum, this.InitialLayerSpeedLimit.Maximum);
                WinApi.SetIni(strFilePath, "SpeedLimitation", "initialLayerSpeedLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.InfillSpeedLimit.Minimum, this.InfillSpeedLimit.Maximum);
                WinApi.SetIni(strFilePath, "SpeedLimitation", "infillSpeedLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.RetractionSpeedLimit.Minimum, this.RetractionSpeedLimit.Maximum);
                WinApi.SetIni(strFilePath, "SpeedLimitation", "retractionSpeedLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.AccelerationLimit.Minimum, this.AccelerationLimit.Maximum);
                WinApi.SetIni(strFilePath, "SpeedLimitation", "accelerationSpeedLimit", strToWrite);

                // 냉각
                strToWrite = String.Format("{0}_{1}", this.FanSpeedMinLimit.Minimum, this.FanSpeedMinLimit.Maximum);
                // The integer fan limits use the same "min_max" form, such as "10_100", and
                // nLimit.TryParse reads it back.
                WinApi.SetIni(strFilePath, "CoolLimitation", "fanSpeedMinLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.FanSpeedMaxLimit.Minimum, this.FanSpeedMaxLimit.Maximum);
                WinApi.SetIni(strFilePath, "CoolLimitation", "fanSpeedMaxLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.MinimumFanLayerTimeLimit.Minimum, this.MinimumFanLayerTimeLimit.Maximum);
                WinApi.SetIni(strFilePath, "CoolLimitation", "minimalFanLayerTimeLimit", strToWrite);

                strToWrite = String.Format("{0}_{1}", this.FanFullHeightLimit.Minimum, this.FanFullHeightLimit.Maximum);
                WinApi.SetIni(strFilePath, "CoolLimitation", "fan_full_heightLimit", strToWrite);
                #endregion
            }
            catch (Exception ex)
            {
                // Keys written before the exception stay in the file, so a failed save can leave
                // it partly updated.
                HyTrace.WriteLine("Device Profile Save Error : " + ex.Message);
                return false;
            }
            // Reached only when every SetIni call returned without throwing.
            return true;
        }
        #endregion
    }
}
