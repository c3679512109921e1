// Stand-in for the licensing library's licence: only tests create one, to begin behind the
// program's licence check by setting Program._license.
using System.Collections.Specialized;
using System.ComponentModel;

namespace Xheo.Licensing
{
    public class ExtendedLicense : License
    {
        private NameValueCollection values;
        private bool isTrial;

        public ExtendedLicense(NameValueCollection values, bool isTrial)
        {
            this.values = values;
            this.isTrial = isTrial;
        }

        public NameValueCollection Values { get { return values; } }
        public bool IsTrial { get { return isTrial; } }
        public override string LicenseKey { get { return string.Empty; } }
        public override void Dispose() { }
    }
}
