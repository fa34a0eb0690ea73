/*
 * Turns a closed-order presentation object into the order summary text built by the shared
 * transaction-details base. The class only says which details to read from the order; styling and
 * layout stay in the base.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	/// <summary>
	/// Besides the services the base takes, it also accepts a user repository through IInjector.
	/// </summary>
	public class ClosedOrderDetailsToFormattedTextConverter :
                                           TransactionDetailsToFormattedTextConverterBase<IClosedOrderPO>,
                                           IInjector<IUserRepository>
   {
       /// <summary>
       /// Holds the repository given by Inject. It stays null until Inject runs, because no other
       /// member here sets it.
       /// </summary>
       private IUserRepository _userRepository;

       /// <summary>
       /// Stores the service as given, replacing any repository set before.
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Inject(IUserRepository service)
       {
           _userRepository = service;
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public ClosedOrderDetailsToFormattedTextConverter(
       )
       {
       }

       /// <summary>
       /// A closed order's row reads its order type, the quantity it was placed for and its price.
       /// </summary>
       protected override ITransactionDetails GetTransactionDetails(IClosedOrderPO value) =>
           value == null ? null : new TransactionDetails(value.OrderTypeLabel, value.Direction, value.OriginalQuantity, value.Price, null);

   }
}
