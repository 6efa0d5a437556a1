/*
 * Holds one command type together with the argument array that goes with it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cubicreator.UICore
{
    public class HyHistoryInfo
    {
        internal HyCommandType CommandType
        {
            get;
            set;
        }

        internal object[] Argument
        {
            get;
            set;
        }
    }
}
