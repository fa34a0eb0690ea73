/*
 * Converter from an unread message count to a headline string. Its localization provider arrives
 * through Inject, so the field is null before that call.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.UnreadInboxCampaigns
{
    public class NumberOfUnreadMessagesToHeadlineConverter
        : MvxValueConverter<int, string>, IInjector<ILocalizationProvider>
    {
        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        private ILocalizationProvider _localizationProvider;
    }
}
