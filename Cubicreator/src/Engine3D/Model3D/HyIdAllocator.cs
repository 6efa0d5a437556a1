using System.Collections.Generic;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// Hands out unique ids starting at 100, always taking the lowest free one, so an id freed by
    /// Remove is reused. Ids are stored as string keys; every access locks the dictionary, as ids are
    /// drawn on the UI thread and the load worker and freed on the finalizer thread (~Hy3DModel).
    /// </summary>
    public static class HyIdAllocator
    {
        static Dictionary<string, uint> dic = new Dictionary<string, uint>();

        static string MakeKey(uint id) {
            return id.ToString();
        }

        static bool IsAllocated(string key)
        {
            if (dic.ContainsKey(key))
                return true;

            return false;
        }

        public static bool IsAllocated(uint id) {
            lock (dic)
                return IsAllocated(MakeKey(id));
        }

        public static uint GenId()
        {
            lock (dic) {
                uint id = 100;

                string key = MakeKey(id);
                // This is a linear scan from 100 upward, so each call costs as much as the number of
                // ids already in use.
                while (IsAllocated(key))
                    key = MakeKey(++id);

                dic.Add(key, id);
                return id;
            }
        }

        public static void Remove(uint id)
        {
            string key = MakeKey(id);
            // Removing an id that was never allocated does nothing.
            lock (dic) {
                if(IsAllocated(key))
                    dic.Remove(key);
            }
        }
    }
}
