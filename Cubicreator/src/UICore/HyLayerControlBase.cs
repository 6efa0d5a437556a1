/*
 * Base for layer-control entries: a layer index, the print height derived from it, and a rectangle
 * used when rendering.
 */
using System.Drawing;


namespace Cubicreator.UICore
{
    public class HyLayerControlBase
    {
        protected object m_Tag;
        protected int m_LayerIndex;
        protected float m_Height;
        
        //렌더링을 위한 변수
        public RectangleF Bound; //렌더링 위치
        
        public int LayerIndex { get { return m_LayerIndex; } }
        public float Height { get { return m_Height; } }

        public virtual void SetLayerIndex(int nIndex)
        {
            m_LayerIndex = nIndex;
            // Height is computed from the print settings at the time of the call, so a later
            // thickness change has no effect until the index is set again.
            m_Height = HyLayerControlManager.LayerToHeight(nIndex);
        }
    }
}
