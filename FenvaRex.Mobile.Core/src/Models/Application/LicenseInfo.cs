/*
 * Holds one package's licence entry: its name, version, package link, licence link and licence
 * type. Every property is write-only, and each setter stores a value only when it differs from the
 * one already held.
 */
namespace FenvaRex.Mobile.Core.Models.Application
{
    public class LicenseInfo
    {
        /// <summary>
        /// All five fields start null and change only through their setters.
        /// </summary>
        string packageName;
        string packageVersion;
        string packageUrl;
        string licenseUrl;
        string licenseType;

        public string PackageName
        {
            set
            {
                // String equality here is ordinal, so a name differing only in letter case is
                // stored.
                if (packageName == value)
                    return;

                packageName = value;
            }
        }

        public string PackageVersion
        {
            set
            {
                if (packageVersion == value)
                    return;

                packageVersion = value;
            }
        }

        public string PackageUrl
        {
            set
            {
                if (packageUrl == value)
                    return;

                packageUrl = value;
            }
        }

        public string LicenseUrl
        {
            set
            {
                if (licenseUrl == value)
                    return;

                licenseUrl = value;
            }
        }

        public string LicenseType
        {
            set
            {
                if (licenseType == value)
                    return;

                licenseType = value;
            }
        }
    }
}
