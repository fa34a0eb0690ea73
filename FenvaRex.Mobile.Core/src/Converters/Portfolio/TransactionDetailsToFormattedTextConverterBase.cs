/*
 * Builds a styled, multi-run FormattedText for MvvmCross bindings that reads an order type, a
 * quantity, an "@" sign and a price. Convert asks the virtual GetTransactionDetails for the bound
 * value's details and passes them to GetFormattedText. GetFormattedText then creates one styled
 * run per part through StyledTextFactory. Subclasses reshape the output by overriding the label
 * style properties or the non-breaking-space switch, and by overriding GetTransactionDetails to
 * read details from their own presentation objects. Services arrive through the IInjector Inject
 * methods; subclasses read the localization provider and the decimal factory through protected
 * properties whose setters are private.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using Mvx = MvvmCross.Mvx;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	/// <summary>
	/// Abstract with a protected constructor, so it is only used through subclasses. TFrom is the
	/// bound type, and the target is always FormattedText.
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
       /// Subclasses can read it but not set it; only Inject in this class assigns it.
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
       /// Like LocalizationProvider, subclasses can read it but only Inject sets it.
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
       private readonly LabelStyle? _emptyLabelStyle;

       [MethodImpl(MethodImplOptions.NoInlining)]
       protected TransactionDetailsToFormattedTextConverterBase()
       {
       }

       /// <summary>
       /// Goes through the property, so subclasses see the same provider.
       /// </summary>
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

       /// <summary>
       /// Goes through the property, so subclasses see the same factory.
       /// </summary>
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
       /// Styles both the order-type run and the optional stop/limit run at the end, so overriding
       /// it restyles both.
       /// </summary>
       protected virtual LabelStyle OrderTypeLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryOrderType;
           }
       }

       /// <summary>
       /// Used for the quantity run and the price's main runs. It also covers the space before the
       /// price unless _emptyLabelStyle has a value.
       /// </summary>
       protected virtual LabelStyle QuantityAndPriceLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryQuantityAndPrice;
           }
       }

       protected virtual LabelStyle AtLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryAt;
           }
       }

       /// <summary>
       /// Nullable, and passed unchanged to GetStyledTextsWithSuperscript as the style for the
       /// price's superscript runs.
       /// </summary>
       protected virtual LabelStyle? PriceSuperscriptLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryQuantityAndPriceSuperscript;
           }
       }

       /// <summary>
       /// When true, every space the text builds is U+00A0, which keeps the parts of the line from
       /// wrapping apart. The base returns false.
       /// </summary>
       protected virtual Boolean ShouldUseNonBreakingSpaces
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return false;
           }
       }

       /// <summary>
       /// Reads "{order type} {quantity} @ {price}", the price's fractional pips in a superscript run, then an
       /// order's stop/limit type when it has one; null when there are no details.
       /// </summary>
       protected override FormattedText Convert(TFrom value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
       {
           // Subclasses decide here how the bound value becomes details; the base's version only
           // casts it.
           var details = GetTransactionDetails(value);
           // Both a null value and a value that yields no details convert to null rather than to
           // empty text.
           if (details == null)
           {
               return null;
           }

           // No order-type state is passed, so the order-type run is created with a null state.
           return GetFormattedText(details.OrderTypeLabel, null, details.Quantity, details.Price, details.OrderStopLimitTypeLabel);
       }

       /// <summary>
       /// "{order type} {quantity} @ {price}", the price's fractional pips in a superscript run, then the stop/limit type when
       /// there is one; the order type's run takes the state given (a side's colour).
       /// </summary>
       protected FormattedText GetFormattedText(string orderTypeLabel, int? orderTypeState, IFormattedDecimal quantity, IFormattedDecimal price,
           string orderStopLimitTypeLabel = null)
       {
           var space = ShouldUseNonBreakingSpaces ? "\u00A0" : " ";
           // With order type "Buy" and a quantity formatted as "1,000", the first runs are "Buy",
           // " 1,000 ", "@" and " ". A null quantity concatenates as empty, giving a run of just
           // two spaces.
           var texts = new System.Collections.Generic.List<IStyledTextBase>
           {
               StyledTextFactory.Create(orderTypeLabel, OrderTypeLabelStyle, orderTypeState),
               StyledTextFactory.Create(space + quantity?.FormattedValue + space, QuantityAndPriceLabelStyle),
               StyledTextFactory.Create(AtText, AtLabelStyle),
               StyledTextFactory.Create(space, _emptyLabelStyle ?? QuantityAndPriceLabelStyle)
           };

           // Asks the extension for the price's styled runs, giving it the main style and the
           // superscript style.
           var priceTexts = price.GetStyledTextsWithSuperscript<object>(QuantityAndPriceLabelStyle, PriceSuperscriptLabelStyle);
           // An empty result falls back to a single run of the price's formatted value, so at
           // least one price run is always added. When price is null, that run's text is null.
           texts.AddRange(priceTexts.Count > 0 ? priceTexts : [StyledTextFactory.Create(price?.FormattedValue, QuantityAndPriceLabelStyle)]);

           // A null or empty label adds nothing, and the text then ends with the price runs.
           if (!string.IsNullOrEmpty(orderStopLimitTypeLabel))
           {
               // The label is prefixed with one space; a label "Limit", for example, becomes the
               // run " Limit".
               texts.Add(StyledTextFactory.Create(space + orderStopLimitTypeLabel, OrderTypeLabelStyle));
           }

           // Runs stay in list order: order type, quantity, "@", space, price runs, then the
           // optional stop/limit run.
           return new FormattedText(texts.ToArray());
       }

       /// <summary>
       /// The details the text is built from; a converter whose value is no ITransactionDetails reads them from its value.
       /// </summary>
       protected virtual ITransactionDetails GetTransactionDetails(TFrom value) => value as ITransactionDetails;

       /// <summary>
       /// Fixed literal placed between the quantity and the price, drawn in AtLabelStyle.
       /// </summary>
       private const string AtText = "@";
   }
}
