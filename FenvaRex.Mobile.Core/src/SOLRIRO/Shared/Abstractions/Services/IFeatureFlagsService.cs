namespace SOLRIRO.Shared.Abstractions.Services
{
    using global::FenvaRex.Mobile.Core.Enums;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///     Defines the <see cref="IFeatureFlagsService" />
    /// </summary>
    public interface IFeatureFlagsService
    {
        #region Properties

        /// <summary>
        ///     Gets bool value.
        /// </summary>
        bool this[FeatureFlagsKeys featureFlagKey] { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion

        #region Methods

        /// <summary>
        ///     Loads the feature flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void LoadFeatureFlags();

        #endregion
    }
}
