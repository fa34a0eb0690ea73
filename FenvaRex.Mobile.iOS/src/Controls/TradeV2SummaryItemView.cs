/*
 * A summary row for one order summary item: the item's name goes in the first column and its value
 * in the second, both as CiLabels. Emphasized items use the emphasized margin style on both
 * labels. An optional message label is stacked under the value when its scheme aligns it right,
 * and under the name otherwise.
 */
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Infos.Label;
using FenvaRex.Mobile.iOS.Core.Enums.UiLibrary;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Constants;
using FenvaRex.Mobile.iOS.ValueConverter;
using CoreGraphics;
using UIKit;
namespace FenvaRex.Mobile.iOS.Controls
{
    public class TradeV2SummaryItemView : CiTwoColumnStackItemViewBase
    {
        public TradeV2SummaryItemView(IOrderSummaryItemPO po)
        {
            Initialize(po);
        }   

        private void Initialize(IOrderSummaryItemPO po)
        {
            // The item tag's ToString form becomes the restoration identifier.
            RestorationIdentifier = po.ItemTag.ToString();

            var left = po.Name.ToCiLabel();
            // The value uses the multiline label type, as the message label does.
            var right = po.Value.ToCiLabel(LabelType.TypeFittingMultiline);

            if (po.IsEmphasized)
            {
                left.Style = CiLabelStyleRawValues.TradingTicketEmphasizedMarginLabel;
                right.Style = CiLabelStyleRawValues.TradingTicketEmphasizedMarginLabel;
            }

            if (po.Message == null)
            {
                FirstColumn = left;
                SecondColumn = right;
                return;
            }

            var messageLabel = po.Message.Text.ToCiLabel(LabelType.TypeFittingMultiline);

            if (po.Message.Scheme.Alignment == Alignments.Right)
            {
                FirstColumn = left;
                SecondColumn = new UIStackView(new UIView[] { right, messageLabel })
                {
                    Axis = UILayoutConstraintAxis.Vertical,
                    Alignment = UIStackViewAlignment.Trailing
                };
                return;
            }

            // Any alignment other than Right puts the message under the name, leading-aligned. The
            // first column is still set before the second, as the base class requires.
            FirstColumn = new UIStackView(new UIView[] { left, messageLabel })
            {
                Axis = UILayoutConstraintAxis.Vertical,
                Alignment = UIStackViewAlignment.Leading
            };
            SecondColumn = right;
        }       
    }
}
