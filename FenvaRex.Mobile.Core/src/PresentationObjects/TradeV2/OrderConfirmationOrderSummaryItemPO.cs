/*
 * Represents one title/value row of an order summary, with a separate label style for each side.
 * The two styles are fixed at construction. Text and Value can be reassigned and raise change
 * notification through SetProperty when the new string differs. CryptoOrderSummaryV2PO builds
 * these rows in its Reset.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public class OrderConfirmationOrderSummaryItemPO : POBase, IOrderSummaryItemPO
    {
        private string _text;
        private readonly LabelStyle _textLabelStyle;
        private string _value;
        private readonly LabelStyle _valueLabelStyle;

        /// <summary>
        /// The constructor writes the fields directly, so the initial text and value raise no
        /// notification. Only later assignments through the setters notify.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public OrderConfirmationOrderSummaryItemPO(string text, LabelStyle textLabelStyle, string value, LabelStyle valueLabelStyle)
        {
            _text = text;
            _textLabelStyle = textLabelStyle;
            _value = value;
            _valueLabelStyle = valueLabelStyle;
        }

        public string Text
        {
            get => _text;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _text, value);
        }

        public LabelStyle TextLabelStyle { [MethodImpl(MethodImplOptions.NoInlining)] get => _textLabelStyle; }

        public string Value
        {
            get => _value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _value, value);
        }

        public LabelStyle ValueLabelStyle { [MethodImpl(MethodImplOptions.NoInlining)] get => _valueLabelStyle; }
    }
}
