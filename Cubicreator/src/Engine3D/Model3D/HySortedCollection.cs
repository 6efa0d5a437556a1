using System.Collections.Generic;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// A list that keeps its items in the order of its comparer: Add inserts after the equal
    /// items already held.
    /// </summary>
    public class HySortedCollection<T> : List<T>
    {
        IComparer<T> mComparer;

        public HySortedCollection() : this(Comparer<T>.Default)
        {
        }

        public HySortedCollection(IComparer<T> comparer)
        {
            mComparer = comparer;
        }

        public new void Add(T item)
        {
            int lo = 0, hi = Count;
            while (lo < hi)
            {
                int mid = (lo + hi) / 2;
                if (mComparer.Compare(this[mid], item) <= 0) lo = mid + 1;
                else hi = mid;
            }
            Insert(lo, item);
        }
    }
}
