/*
 * Holds a package's name, version, links and licence type for display, together with the command
 * that opens its licence link.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.App
{
    /// <summary>
    /// Every property has a public setter routed through SetProperty, so whoever creates the object
    /// fills it in after construction.
    /// </summary>
    public class LicenseInfoPO : POBase
    {
        private string _packageName;
        private string _packageVersion;
        private string _packageUrl;
        private string _licenseUrl;
        private string _licenseType;
        private IMvxAsyncCommand _openLicenseUrlCommand;

        public string PackageName
        {
            get => _packageName;
            set => this.SetProperty(ref _packageName, value);
        }

        public string PackageVersion
        {
            get => _packageVersion;
            set => this.SetProperty(ref _packageVersion, value);
        }

        public string PackageUrl
        {
            get => _packageUrl;
            set => this.SetProperty(ref _packageUrl, value);
        }

        public string LicenseUrl
        {
            get => _licenseUrl;
            set => this.SetProperty(ref _licenseUrl, value);
        }

        public string LicenseType
        {
            get => _licenseType;
            set => this.SetProperty(ref _licenseType, value);
        }

        /// <summary>
        /// The command is assigned from outside; nothing here builds it or ties it to LicenseUrl.
        /// </summary>
        public IMvxAsyncCommand OpenLicenseUrlCommand
        {
            get => _openLicenseUrlCommand;
            set => this.SetProperty(ref _openLicenseUrlCommand, value);
        }
    }
}
