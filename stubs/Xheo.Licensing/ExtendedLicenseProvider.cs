// Stand-in for the licensing library's provider: it refuses every request, so
// LicenseManager.Validate throws and the program's start shows its licence message.
using System;
using System.ComponentModel;

namespace Xheo.Licensing
{
    public class ExtendedLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
