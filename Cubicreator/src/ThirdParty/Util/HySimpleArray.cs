/*
 * Wraps a List<T> as an append-only array that can be read by index. The add methods return false
 * instead of throwing. Clear drops the list itself, so afterwards Count, Length, the indexers and
 * ToArray throw NullReferenceException while the add methods return false.
 */
using System;
using System.Collections.Generic;

namespace Cubicreator.ThirdParty.Util
{
    public class HySimpleArray<T>
    {
        /// <summary>
        /// 0x20000 is 131072, which is 2 to the power of BLOCK_SIZE_LOG2 (17); the two must stay in
        /// step.
        /// </summary>
        internal const int BLOCK_SIZE = 0X20000;
        internal const int BLOCK_SIZE_LOG2 = 17;

        List<T> m_Buffer;

        /// <summary>
        /// Sets only the initial capacity; a negative value makes the List constructor throw.
        /// </summary>
        public HySimpleArray(int capacity = 128) 
        {
            m_Buffer = new List<T>(capacity);
        }

        ~HySimpleArray()
        {
            Clear();
        }

        public int Count
        {
            get { return m_Buffer.Count; }
        }

        public T this[int index]
        {
            get { return m_Buffer[index]; }
        }

        /// <summary>
        /// Values above int.MaxValue wrap to negative in the cast and the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public T this[uint index]
        {
            get { return m_Buffer[(int)index]; }
        }

        public bool AddLast(T item)
        {
            try
            {
                m_Buffer.Add(item);
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool AddRange(T[] items)
        {
            try
            {
                m_Buffer.AddRange(items);
            }
            catch
            {
                return false;
            }

            return true;
        }

        public void Clear()
        {            
            if (m_Buffer != null)
            {
                m_Buffer.Clear();
            }
            m_Buffer = null;

            // Forces a collection on every call, including the call from the finalizer.
            GC.Collect();
        }

        public T[] ToArray()
        {
            return m_Buffer.ToArray();
        }
        public int Length
        {
            get { return m_Buffer.Count; }
        }
    }
}
