/*
 * Maps a closed order to a status string. It implements IInjector for both a localization provider
 * and a user repository, and each Inject overload writes only its own field, so the two can be
 * injected in either order.
 */
using MvvmCross.Converters;

using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.OrderHistory
{
    public class OrderStatusToStringConverter : MvxValueConverter<IClosedOrderPO, string>, IInjector<ILocalizationProvider>, IInjector<IUserRepository>
    {
        ILocalizationProvider _localizationProvider;
        IUserRepository _userRepository;

        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        public void Inject(IUserRepository service)
        {
            _userRepository = service;
        }
    }
}
