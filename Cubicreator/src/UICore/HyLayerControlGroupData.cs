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
        /// Recomputes the layer index from the stored height for a new thickness. For example,
        /// height 1.0 with thickness 0.3 gives 3, because the cast truncates. Empty groups are
        /// skipped.
        /// </summary>
        public void GenerateThickness(float fBaseThickness)
        {
            if (Count <= 0)
                return;

            int nLayerIndex = (int)((float)Height / (float)fBaseThickness);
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
