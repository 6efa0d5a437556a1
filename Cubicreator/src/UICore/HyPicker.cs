/*
 * Finds the node under a point by depth-first search from a base node; a node that contains the
 * point wins over its descendants.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Cubicreator.UICore
{
	class HyPicker
	{
		internal HyNode Pick(HyNode oBaseNode, int x, int y, bool bResursive = true)
		{
			if (null != oBaseNode && oBaseNode.Pickable && oBaseNode.VisibleRectangle.Contains(new Point(x, y)))
			{
				return oBaseNode;
			}
			// Each child is searched in turn and then each of its children, returning the first
			// hit, or null if none is found.
			if (!bResursive || null == oBaseNode) return null;
			HyNode res = null;
			foreach (HyNode child in oBaseNode.Child)
			{
				res = Pick(child, x, y);
				if (null != res) return res;
				foreach (HyNode cnode in child.Child)
				{
					res = Pick(cnode, x, y);
					if (null != res) return res;
				}
			}
			return res;
		}
	}
}
