/*
 * Supplies sample label content for a UI library page: plain strings and FormattedText values
 * built from StyledTextFactory, a close-time helper, a localized trade message service and the
 * localization provider. Most getters are computed, so each read builds new objects. ViewResume
 * sets a page-active flag and starts a loop that waits in two-second steps. ViewPause clears the
 * flag, and the loop ends on its next check. The price state and price text properties are
 * write-only, and of the two only the text setter raises a change notification.
 */
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Domain.Factories.Interfaces;
using System.Threading.Tasks;
using static FenvaRex.Mobile.Core.Enums.UILibrary.States.Common.PriceState;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [TitleText("Labels")]
    public class UILibraryLabelsViewModel : ViewModelBase
    {
        private readonly ITradeConfirmationMessageLocalizedService _tradeConfirmationMessageLocalizedService;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly System.Random _random;
        /// <summary>
        /// Shared between ViewResume, ViewPause and the loop in TestAnimatedLabel, which reads it
        /// again after every delay.
        /// </summary>
        bool _pageActive = false;
        private PriceState _priceFormattedTextWithSuperscriptState;
        private FormattedText _priceFormattedTextWithSuperscript;

        public UILibraryLabelsViewModel(ITradeConfirmationMessageLocalizedService tradeConfirmationMessageLocalizedService, IFormattedDecimalFactory formattedDecimalFactory)
        {
            _tradeConfirmationMessageLocalizedService = tradeConfirmationMessageLocalizedService;
            _formattedDecimalFactory = formattedDecimalFactory;
            _random = new System.Random();
        }

        public string SimpleText => Name;
        /// <summary>
        /// The expiry is exactly one day after the current time passed in, so the helper always
        /// formats the same one-day gap.
        /// </summary>
        public FormattedText FormattedText => MarketShareHelper.FormatCloseTimeExpiry(new ShareableTradeModel { IsCompliant = true, ExpiryDateTime = System.DateTime.Parse("2022-04-20T14:15:13.707Z"), CurrentCurrencyDateTime = System.DateTime.Parse("2022-04-19T14:15:13.707Z") });
        /// <summary>
        /// Reading FormattedText here rebuilds it, and a superscript "3" styled part is appended
        /// after its existing parts.
        /// </summary>
        public FormattedText FormattedTextWithSuperscript => new FormattedText(FormattedText.StyledTexts.Append(StyledTextFactory.Create("3", LabelStyle.MarketCellPricesSuperscript)).ToArray());
        public FormattedText FormattedTextWithSuperscript2 => WithSuperscript("test1", "3");
        public FormattedText FormattedTextWithSuperscript3 => WithSuperscript("test1", "3");
        /// <summary>
        /// This differs from the two properties above only in its superscript, "2" instead of "3".
        /// </summary>
        public FormattedText FormattedTextWithSuperscript4 => WithSuperscript("test1", "2");
        public FormattedText FormattedTextWithSuperscript5 => WithSuperscript("TextÂ²", "sultan");


        /// <summary>
        /// Write-only: the view pushes a state in, and no change notification is raised.
        /// </summary>
        public PriceState PriceFormattedTextWithSuperscriptState { set => _priceFormattedTextWithSuperscriptState = value; }
        public FormattedText PriceFormattedTextWithSuperscript
        {
            set
            {
                _priceFormattedTextWithSuperscript = value;
                // Raises the change for this property.
                RaisePropertyChanged(nameof(PriceFormattedTextWithSuperscript));
            }
        }

        public FormattedText FormattedDailyChange => new FormattedText("-1.179", LabelStyle.Default).TextWithColor(ToolBoxHelper.SellWithStopPositionPriceStateColorResourceKey);
        /// <summary>
        /// The service resolves the "{Direction}" placeholder using Direction.Sell, and the styled
        /// parts it returns become the text.
        /// </summary>
        public FormattedText SellLabelFormattedText => new FormattedText(_tradeConfirmationMessageLocalizedService.GetStyledTextsOfResourceText("{Direction}", new TradeOrderConfirmationMessagePrepareParams { Direction = Direction.Sell }).ToArray());
        /// <summary>
        /// The text is looked up in the localization provider under the enum name "Buy".
        /// </summary>
        public FormattedText BuyLabelFormattedText => new FormattedText(LocalizationProvider[nameof(Direction.Buy)], LabelStyle.Default);
        public string Name => "Test Name";
        public string SpreadFormatted => "0.24";
        public bool ShowChange => true;
        /// <summary>
        /// The literal "~" before {1} plus the "~" argument gives "Market is closing in 29m 30s
        /// ~~Market times: Sunday 22:15 UTC - Monday 02:15 UTC".
        /// </summary>
        public FormattedText MultilineFormattedText => new FormattedText(string.Format(@"Market is closing in {0} ~{1}Market times: {2} - {3}", "29m 30s", "~", "Sunday 22:15 UTC", "Monday 02:15 UTC"), LabelStyle.Default);
        public FormattedText SpreadFormattedText => new FormattedText(SpreadFormatted, LabelStyle.Default);


        public override void ViewResume()
        {
            base.ViewResume();

            // The flag must be set before the loop starts, or the loop would see false and exit at
            // once.
            _pageActive = true;
            // The call is not awaited, so ViewResume returns when the loop reaches its first
            // delay.
            TestAnimatedLabel();
        }

        public override void ViewPause()
        {
            base.ViewPause();

            // The loop notices this only after its current delay ends, so it can run up to two
            // more seconds. A resume within that window sets the flag back to true, so the old
            // loop keeps going alongside the new one.
            _pageActive = false;
        }

        /// <summary>
        /// The result has two parts: the text in the default style and the superscript in the
        /// market price superscript style.
        /// </summary>
        private static FormattedText WithSuperscript(string text, string superscript) =>
            new FormattedText(StyledTextFactory.Create(text, LabelStyle.Default), StyledTextFactory.Create(superscript, LabelStyle.MarketCellPricesSuperscript));

        private async void TestAnimatedLabel()
        {
            while (_pageActive)
            {
                await Task.Delay(2000);
            }
        }
    }
}
