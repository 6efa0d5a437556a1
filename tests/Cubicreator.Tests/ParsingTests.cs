using Cubicreator.ThirdParty.Util;
using Xunit;

namespace Cubicreator.Tests
{
    public class ParsingTests
    {
        [Fact]
        public void SettingValuesParseInInvariantForm()
        {
            float f;
            Assert.True(HyConvert.TryParse("1,234.5", out f));
            Assert.Equal(1234.5f, f);
            int n;
            Assert.False(HyConvert.TryParse("12.5", out n));
        }
    }
}
