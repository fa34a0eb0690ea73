using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants.UiConstants;
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Services.Localization;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using Mvx = MvvmCross.Mvx;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	/// <summary>
	/// Shared base for the converters that turn transaction details into styled text. Subclasses
	/// change the look only by overriding the style and spacing properties below.
	/// </summary>
	public abstract class TransactionDetailsToFormattedTextConverterBase<TFrom> : MvxValueConverter<TFrom, FormattedText>, 
                                                                               IInjector<ILocalizationProvider>,
                                                                               IInjector<IInterestingItemsRepository>,
                                                                               IInjector<IFormattedDecimalFactory>,
                                                                               IInjector<IQuantityToLotsStringConverter>
   {
       private IInterestingItemsRepository _interestingItemsRepository;
       private IQuantityToLotsStringConverter _quantityToLotsConverter;
       private ILocalizationProvider _localizationProvider;
       /// <summary>
       /// The setter is private, so subclasses can read the provider but can only set it through
       /// Inject.
       /// </summary>
       protected ILocalizationProvider LocalizationProvider
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return _localizationProvider;
           }
           [MethodImpl(MethodImplOptions.NoInlining)]
           private set
           {
               _localizationProvider = value;
           }
       }

       private IFormattedDecimalFactory _formattedDecimalFactory;
       /// <summary>
       /// The setter is private, so subclasses can read the factory but can only set it through
       /// Inject.
       /// </summary>
       protected IFormattedDecimalFactory FormattedDecimalFactory
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return _formattedDecimalFactory;
           }
           [MethodImpl(MethodImplOptions.NoInlining)]
           private set
           {
               _formattedDecimalFactory = value;
           }
       }
       /// <summary>
       /// This is readonly and never assigned, so it always holds null.
       /// </summary>
       private readonly LabelStyle? _emptyLabelStyle;

       [MethodImpl(MethodImplOptions.NoInlining)]
       protected TransactionDetailsToFormattedTextConverterBase()
       {
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Inject(ILocalizationProvider service)
       {
           LocalizationProvider = service;
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Inject(IInterestingItemsRepository service)
       {
           _interestingItemsRepository = service;
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Inject(IFormattedDecimalFactory service)
       {
           FormattedDecimalFactory = service;
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Inject(IQuantityToLotsStringConverter service)
       {
           _quantityToLotsConverter = service;
       }

       /// <summary>
       /// The defaults below are the plain trade-summary styles. A subclass that overrides none of
       /// them renders exactly like an order summary.
       /// </summary>
       protected virtual LabelStyle OrderTypeLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryOrderTypeLabelStyle;
           }
       }

       protected virtual LabelStyle QuantityAndPriceLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryLabelStyle;
           }
       }

       protected virtual LabelStyle AtLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryAtLabelStyle;
           }
       }

       /// <summary>
       /// This is nullable so that an override can return null.
       /// </summary>
       protected virtual LabelStyle? PriceSuperscriptLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryOrderPriceSuperscriptLabelStyle;
           }
       }

       /// <summary>
       /// Off by default. The crypto and trade-summary converters turn it on.
       /// </summary>
       protected virtual Boolean ShouldUseNonBreakingSpaces
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return false;
           }
       }
   }
}
