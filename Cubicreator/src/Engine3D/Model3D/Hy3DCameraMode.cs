/*
 * Tracks camera modes as a history list whose last entry is the current mode, starting with a
 * single None entry. Setting CurrentMode normally appends, but an externally fixed mode replaces
 * the fixed entry already in the list, or removes it when the new mode is None, so the setter
 * never adds a second fixed entry. RollBackToPreviousMode drops the last entry unless it is fixed,
 * and SetKeyDownState adds a Shift entry on the Shift key and drops it on Keys.None. Each of these
 * changes raises CameraModeChanged.
 */
using System;
using System.Collections.Generic;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// Pairs a camera mode with a flag marking it as externally fixed; fixed entries are replaced
    /// in place and are not dropped by rollback.
    /// </summary>
    public class CamMode
    {
        private _CamMode m_value;
        private Boolean m_bExternalModeFixed = false;

        public _CamMode value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public Boolean ExternalModeFixed
        {
            get
            {
                return m_bExternalModeFixed;
            }
            set
            {
                m_bExternalModeFixed = value;
            }
        }

        public CamMode()
        {
        }

        public CamMode(_CamMode mode, Boolean externalmode)
        {
            m_value = mode;
            m_bExternalModeFixed = externalmode;
        }
    }

    public class Hy3DCameraMode
    {
        /// <summary>
        /// The last entry is the current mode; the constructor seeds the list with None so the
        /// getters can index Count - 1.
        /// </summary>
        List<CamMode> m_CameraModeHistoryList = null;
        /// <summary>
        /// True only while a Shift entry added by SetKeyDownState is still in the history.
        /// </summary>
        Boolean m_bShiftKeyDownState = false;
        public event EventHandler CameraModeChanged;

        public Boolean ShiftKeyDownState
        {
            get
            {
                return m_bShiftKeyDownState;
            }
        }
        public CamMode CurrentMode
        {
            get
            {
                return m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 1];
            }

            set
            {
                // Any fixed entry anywhere in the history counts, not only the last one.
                Boolean fixedmodeexistence = false;
                foreach (CamMode item in m_CameraModeHistoryList)
                {
                    if (item.ExternalModeFixed)
                    {
                        fixedmodeexistence = true;
                    }
                }

                // A fixed mode takes the slot of the first fixed entry found and keeps its
                // position in the history; a fixed None deletes that entry instead.
                if (value.ExternalModeFixed)
                {
                    if (fixedmodeexistence)
                    {
                        CamMode exitem = null;
                        for (int i = 0; i < m_CameraModeHistoryList.Count; i++)
                        {
                            exitem = (CamMode)m_CameraModeHistoryList[i];
                            if (exitem.ExternalModeFixed)
                            {
                                if (value.value != _CamMode.None)
                                {
                                    this.m_CameraModeHistoryList[i] = value;
                                }
                                else
                                {
                                    m_CameraModeHistoryList.Remove(exitem);
                                }

                                break;
                            }
                        }
                    }
                    else
                    {
                        this.m_CameraModeHistoryList.Add(value);
                    }
                }
                else
                {
                    this.m_CameraModeHistoryList.Add(value);
                }
                
                // Raised after every set, including a replacement in the middle of the history
                // that leaves the current mode unchanged.
                if (CameraModeChanged != null)
                {
                    CameraModeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Needs at least three entries; with two or fewer it returns a newly built None mode, e.g.
        /// history [None, Shift] gives a new None rather than the first entry.
        /// </summary>
        public CamMode PreviousMode
        {
            get
            {
                if (m_CameraModeHistoryList.Count - 2 > 0)
                {
                    return m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 2];
                }
                else
                {
                    return new CamMode(_CamMode.None, false);
                }
            }
        }

        public Hy3DCameraMode()
        {
            m_CameraModeHistoryList = new List<CamMode>();
            CamMode mode = new CamMode(_CamMode.None, false);
            m_CameraModeHistoryList.Add(mode);
        }

        /// <summary>
        /// A fixed last entry is returned unchanged and no event fires.
        /// </summary>
        public CamMode RollBackToPreviousMode()
        {
            if (m_CameraModeHistoryList.Count > 1)
            {
                if (m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 1].ExternalModeFixed)
                {
                    return m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 1];
                }
                m_CameraModeHistoryList.RemoveAt(m_CameraModeHistoryList.Count - 1);
                if (CameraModeChanged != null)
                {
                    CameraModeChanged(this, EventArgs.Empty);
                }
                return m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 1];
            }
            else
            {
                if (m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 1].ExternalModeFixed)
                {
                    return m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 1];
                }
                else
                {
                    // A single non-fixed entry is cleared and replaced with None through the
                    // setter, which appends it and raises CameraModeChanged.
                    m_CameraModeHistoryList.Clear();
                    this.CurrentMode = new CamMode(_CamMode.None, false);
                    return this.CurrentMode;
                }
            }
        }

        /// <summary>
        /// Shift adds one Shift entry unless the last one is already Shift, so key repeats do not
        /// stack; Keys.None removes it only if it is still last and the flag is set. Any other key
        /// is ignored.
        /// </summary>
        public void SetKeyDownState(System.Windows.Forms.Keys key)
        {
            if (key == System.Windows.Forms.Keys.Shift)
            {
                if (m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 1].value != _CamMode.Shift)
                {
                    m_bShiftKeyDownState = true;
                    this.m_CameraModeHistoryList.Add(new CamMode(_CamMode.Shift, false));
                    if (CameraModeChanged != null)
                    {
                        CameraModeChanged(this, EventArgs.Empty);
                    }
                }
            }
            else if (key == System.Windows.Forms.Keys.None)
            {
                if (m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 1].value == _CamMode.Shift && m_bShiftKeyDownState == true)
                {
                    this.m_CameraModeHistoryList.Remove(m_CameraModeHistoryList[m_CameraModeHistoryList.Count - 1]);
                    m_bShiftKeyDownState = false;
                    if (CameraModeChanged != null)
                    {
                        CameraModeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
