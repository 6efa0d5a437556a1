using System.Collections.Generic;

namespace KDTree
{
    /// <summary>
    /// Walks the values a KDTree search found, nearest first. Current is valid after MoveNext
    /// returned true; Reset starts again from the nearest.
    /// </summary>
    public class NearestNeighbour<T>
    {
        private List<T> mValues;
        private int mIndex = -1;

        public NearestNeighbour(List<T> values)
        {
            mValues = values;
        }

        public bool MoveNext()
        {
            if (mIndex + 1 >= mValues.Count)
            {
                return false;
            }
            mIndex++;
            return true;
        }

        public T Current
        {
            get { return mValues[mIndex]; }
        }

        public void Reset()
        {
            mIndex = -1;
        }
    }
}
