using System;

namespace Cubicreator.UICore
{
    /// <summary>
    /// All settings that share one layer, stored in ListData as a slot per HyLayerControlType and
    /// indexed by the enum value.
    /// </summary>
    public class HyLayerControlGroupData : HyLayerControlBase
    {
        public HyLayerControlData[] ListData;
        public int Count
        {
            get
            {
                int nCount = 0;
                // Assumes every enum value is a valid index into ListData.
                foreach (HyLayerControlType eType in Enum.GetValues(typeof(HyLayerControlType)))
                {
                    if (ListData[(int)eType] != null)
                        nCount++;
                }

                return nCount;
            }
        }

        /// <summary>
        /// Recomputes the layer index from the stored height for a new thickness, as the inverse
        /// of LayerToHeight rounded to the nearest layer. For example, height 1.0 with a 0.3 first
        /// layer and thickness 0.3 gives 0.7 / 0.3 = 2.33, rounded to 2, plus the first layer: 3.
        /// Empty groups are skipped.
        /// </summary>
        public void GenerateThickness(float fBaseThickness)
        {
            if (Count <= 0)
                return;

            int nLayerIndex = (int)Math.Round(((float)Height - HyPrintSettingManager.GetInstance().InitialLayerThickness) / (float)fBaseThickness) + 1;
            SetLayerIndex(nLayerIndex);
        }

        public HyLayerControlData GetFirstItem()
        {
            if (Count <= 0)
                return null;

            // Returns the set item with the lowest enum value.
            foreach (HyLayerControlType eType in Enum.GetValues(typeof(HyLayerControlType)))
            {
                if (ListData[(int)eType] != null)
                    return ListData[(int)eType];
            }

            return null;
        }

        public override void SetLayerIndex(int nIndex)
        {
            base.SetLayerIndex(nIndex);

            // SetData sets the group's index before ListData exists, so a null list must be
            // tolerated here.
            if (ListData == null)
                return;

            foreach (HyLayerControlType eType in Enum.GetValues(typeof(HyLayerControlType)))
            {
                if (ListData[(int)eType] != null)
                    ListData[(int)eType].SetLayerIndex(nIndex);
            }
        }
    }
}
