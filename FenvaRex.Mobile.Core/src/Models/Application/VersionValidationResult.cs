/*
 * Immutable pair of a version check's state and the upgrade link that goes with it, both set once
 * in the constructor.
 */
using FenvaRex.Mobile.Core.Models.Application.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Application
{
    public class VersionValidationResult : IVersionValidationResult
    {
        readonly VersionState state;
        readonly string appUpgradeUrl;

        /// <summary>
        /// The link is stored exactly as given, null included.
        /// </summary>
        public VersionValidationResult(VersionState state, string appUpgradeUrl)
        {
            this.state = state;
            this.appUpgradeUrl = appUpgradeUrl;
        }

        public VersionState State
        {
            get => state;
        }

        public string AppUpgradeUrl
        {
            get => appUpgradeUrl;
        }
    }
}
