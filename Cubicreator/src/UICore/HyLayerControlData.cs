/*
 * Holds one typed value at one layer, linked to its group. Every index change is announced to the
 * command manager with the old and new indices.
 */
using System;

namespace Cubicreator.UICore
{
    public class HyLayerControlData : HyLayerControlBase
    {
        public HyLayerControlType Type;     //layer control Type
        public float Value;                 //layer Value
        public HyLayerControlBase Parent;
        public string ID;

        public override void SetLayerIndex(int nIndex)
        {
            // The old index must be read before the base call overwrites it, or the notification
            // would carry the new index twice.
            int nOldIndex = base.LayerIndex;
            base.SetLayerIndex(nIndex);

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_INDEX_CHANGED, this, nOldIndex, base.LayerIndex);
        }
    }
}
