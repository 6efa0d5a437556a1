/*
 * Keeps the process-wide list of layer groups, one group per layer index, each holding at most one
 * value per control type. SetData creates groups and entries on demand, announces new entries
 * through the command manager, and raises LayerDataChangeEvent so listeners can update the group's
 * Bound. RemoveData and Clear send removal notices before dropping groups. LayerToHeight and
 * HeightToLayer convert between layer numbers and heights using the current print settings.
 * StartLayerControl finds the highest layer reached by the printable models and asks the command
 * manager to prepare layer control; StopLayerControl asks it to unprepare.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using OpenTK;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;

namespace Cubicreator.UICore
{
    public class HyLayerControlManager : IEnumerable<HyLayerControlGroupData>
    {
        private static HyLayerControlManager m_Instance;
        /// <summary>
        /// Groups stay in insertion order, not sorted by layer, and are found by a linear search on
        /// layer index.
        /// </summary>
        private LinkedList<HyLayerControlGroupData> m_DataList;

        /// <summary>
        /// Handlers receive the group's Bound by reference, so they can rewrite the rectangle
        /// directly.
        /// </summary>
        public static event OnLayerDataChanged LayerDataChangeEvent;

        private HyLayerControlManager()
        {
            m_DataList = new LinkedList<HyLayerControlGroupData>();
            MaxLayer = 0;
        }
        public int MaxLayer { get; set; }


        public static HyLayerControlManager GetInstance()
        {
            if (m_Instance == null)
                m_Instance = new HyLayerControlManager();

            return m_Instance;
        }

        public void SetData(int nLayerIndex, HyLayerControlType eType, float fValue)
        {
            // Types whose integer value falls outside 0 to 4 are ignored without any notification.
            if ((int)eType < 0 || (int)eType > 4)
                return;

            HyLayerControlGroupData oGroupData = GetLayerData(nLayerIndex);
            if (oGroupData == null)
            {
                oGroupData = new HyLayerControlGroupData();
                oGroupData.SetLayerIndex(nLayerIndex);
                // Entries are indexed by the integer value of their control type.
                oGroupData.ListData = new HyLayerControlData[6];
                m_DataList.AddLast(oGroupData);
            }

            // Setting the same type twice on a layer reuses the existing entry, so the added
            // notification is sent only the first time.
            HyLayerControlData oData = oGroupData.ListData[(int)eType];
            if (oData == null)
            {
                oData = new HyLayerControlData();
                oData.SetLayerIndex(nLayerIndex);
                oData.Type = eType;
                oGroupData.ListData[(int)eType] = oData;
                oData.Parent = oGroupData;

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_DATA_ADDED, oData);
            }
            // The value is assigned after the added notification has been sent.
            oData.Value = fValue;


            //bounding box 갱신을 한다.
            if (LayerDataChangeEvent != null)
                LayerDataChangeEvent(this, ref oGroupData.Bound,  oData);
        }

        public void RemoveData(int nLayerIndex)
        {
            HyLayerControlGroupData oData = GetLayerData(nLayerIndex);
            if (oData != null)
            {
                // The removal notice carries only the group's first entry in type order, not each
                // of its entries.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_DATA_REMOVED, oData.GetFirstItem());
                m_DataList.Remove(oData);
            }


            //bounding box 갱신을 한다.
            if (oData != null && LayerDataChangeEvent != null)
                LayerDataChangeEvent(this, ref oData.Bound, null);
        }

        private bool IsExist(int nLayerIndex)
        {
            foreach (HyLayerControlGroupData oData in m_DataList)
            {
                if (oData.LayerIndex == nLayerIndex)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first group with a matching index. SetData creates a group only when none is
        /// found, so each index has at most one group.
        /// </summary>
        private HyLayerControlGroupData GetLayerData(int nLayerIndex)
        {
            foreach (HyLayerControlGroupData oData in m_DataList)
            {
                if (oData.LayerIndex == nLayerIndex)
                    return oData;
            }

            return null;
        }

        public void Clear()
        {
            foreach (HyLayerControlGroupData oArrData in m_DataList)
            {
                // Clear sends one removal notice per group but does not raise
                // LayerDataChangeEvent.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_DATA_REMOVED, oArrData.GetFirstItem());
            }
            m_DataList.Clear();
        }

        public int Count
        {
            get
            {
                return m_DataList.Count;
            }
        }

        //layer -> height
        public static float LayerToHeight(int nLayerIndex)
        {
            float fHeight = 0;
            // Layer 1 sits at the initial layer thickness, and each later layer adds one layer
            // thickness. With an initial 0.3 and a thickness of 0.1, layer 3 is 0.3 + 2 × 0.1 =
            // 0.5.
            fHeight = (HyPrintSettingManager.GetInstance().LayerThickness * (nLayerIndex - 1)) + (HyPrintSettingManager.GetInstance().InitialLayerThickness);
            return fHeight;
        }

        //height -> layer
        public static int HeightToLayer(float fHeight)
        {
            int nLayerIndex = 0;
            // The inverse of LayerToHeight, rounded to the nearest layer. With the values above,
            // 0.5 gives (0.5 - 0.3) / 0.1 + 1 = layer 3.
            nLayerIndex = (int) Math.Round((fHeight - HyPrintSettingManager.GetInstance().InitialLayerThickness) / HyPrintSettingManager.GetInstance().LayerThickness) + 1;
            return nLayerIndex;
        }

        /// <summary>
        /// Flattens all groups into one list, in group order and then type order, skipping empty
        /// slots.
        /// </summary>
        public List<HyLayerControlData> GetAllLayerControl()
        {
            List<HyLayerControlData> pList = new List<HyLayerControlData>();
            foreach (HyLayerControlGroupData pData in m_DataList)
            {
                foreach (HyLayerControlData sData in pData.ListData)
                {
                    if (sData != null)
                        pList.Add(sData);
                }
            }
            return pList;
        }

        /// <summary>
        /// Yields nothing for a layer index with no group, and skips empty type slots.
        /// </summary>
        public IEnumerator<HyLayerControlData> GetLayerEnumerator(int nLayerIndex)
        {
            HyLayerControlGroupData oArrData = GetLayerData(nLayerIndex);
            if (oArrData != null)
            {
                foreach (HyLayerControlData oData in oArrData.ListData)
                {
                    if (oData != null)
                        yield return oData;
                }
            }
        }

        public IEnumerator<HyLayerControlGroupData> GetEnumerator()
        {
            foreach (HyLayerControlGroupData oArrData in m_DataList)
            {
                yield return oArrData;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (HyLayerControlGroupData oArrData in m_DataList)
            {
                yield return oArrData;
            }
        }


        public void StartLayerControl(Hy3DControl oControl, bool update)
        {
            Hy3DView oView = oControl.Get3DView();
            int nMaxLayerIndex = 0;
            // Thicknesses are scaled by 1000 and truncated to integers, so the index below is
            // found by integer division. This rounds down, unlike HeightToLayer, which rounds to
            // the nearest layer.
            int nInitialLayer = (int)(HyPrintSettingManager.GetInstance().InitialLayerThickness * 1000);
            int nLayerStep = (int)(HyPrintSettingManager.GetInstance().LayerThickness * 1000);
            float fMaxHeight = 0;

            foreach (Hy3DModel oModel in oView.GetPrintableModelEnumerator())
            {
                Hy3DPrintModel oPrintModel = (Hy3DPrintModel)oModel;
                float fHeight = oPrintModel.Height;

                int nHeight = (int)(fHeight * 1000.0f);
                // For example, height 1.0 with an initial 0.3 and a step of 0.1 gives (1000 − 300)
                // / 100 + 1 = layer 8.
                int nLayerIndex = ((nHeight - nInitialLayer)/ nLayerStep) + 1;

                if (nLayerIndex > nMaxLayerIndex)
                    nMaxLayerIndex = nLayerIndex;

                if (fHeight > fMaxHeight)
                    fMaxHeight = fHeight;
            }

            // When no model reaches a positive layer index, for example when there are no
            // printable models, all layer data is cleared.
            if (nMaxLayerIndex == 0)
            {
                GetInstance().Clear();
            }

            // Listeners receive the control, the highest layer index, the tallest model height and
            // the update flag.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_CONTROL_PREPARE, oControl, nMaxLayerIndex, fMaxHeight, update);
        }

        public void StopLayerControl(Hy3DControl oControl)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_CONTROL_UNPREPARE, oControl);
        }
    }
}
