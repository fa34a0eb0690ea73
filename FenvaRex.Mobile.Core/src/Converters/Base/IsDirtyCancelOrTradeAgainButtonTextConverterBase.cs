/*
 * Chooses button text from a bool: one localization key while there are unsaved changes and
 * another when clean. Subclasses pass both keys to the constructor, and the provider must be
 * injected before Convert runs.
 */
using MvvmCross.Converters;

using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Base
{
    public abstract class IsDirtyCancelOrTradeAgainButtonTextConverterBase : MvxValueConverter<bool, string>, IInjector<ILocalizationProvider>
    {
        private readonly string _onIsDirtyBinderKey;
        private readonly string _onIsCleanBinderKey;

        private ILocalizationProvider _localizationProvider;

        protected IsDirtyCancelOrTradeAgainButtonTextConverterBase(string onIsDirtyBinderKey, string onIsCleanBinderKey)
        {
            _onIsDirtyBinderKey = onIsDirtyBinderKey;
            _onIsCleanBinderKey = onIsCleanBinderKey;
        }

        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        /// <summary>
        /// True selects the dirty key and false selects the clean key. The provider resolves the
        /// key on every call.
        /// </summary>
        protected override string Convert(bool value) => _localizationProvider[value ? _onIsDirtyBinderKey : _onIsCleanBinderKey];
    }
}
