using System.Collections.Generic;

namespace Cubicreator.ThirdParty.Util
{
    /// <summary>
    /// Model trees restored from a runtime dump (CustomSerializer.LoadObjectFromFile adds to it).
    /// </summary>
    public static class HyRuntimeCollectUtil
    {
        public static List<SerializeItem> m_Models = new List<SerializeItem>();
    }
}
