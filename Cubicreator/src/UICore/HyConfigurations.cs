using System.Windows.Forms;
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.UICore
{
}
