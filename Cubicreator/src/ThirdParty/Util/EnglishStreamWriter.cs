using System;
using System.Globalization;
using System.IO;

namespace Cubicreator.ThirdParty.Util
{
    /// <summary>
    /// StreamWriter that writes numbers in invariant (English) form, whatever the culture.
    /// </summary>
    public class EnglishStreamWriter : StreamWriter
    {
        public EnglishStreamWriter(Stream stream)
            : base(stream)
        {
        }

        public override IFormatProvider FormatProvider
        {
            get { return CultureInfo.InvariantCulture; }
        }
    }
}
