/*
 * The table-row variant of the cash-equity order summary. It adds no views or logic. It only
 * supplies the base class with its layout id and table-item label styles: detail styles for the
 * option rows and item-name styles for the total. Unlike the estimation bar, it offers no
 * parameterless constructor.
 */
namespace FenvaRex.Mobile.iOS.Controls.Transactions
{
    using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
    using FenvaRex.Mobile.iOS.Controls.Transactions.Base;
    using Foundation;
    using System.Drawing;

    [Register(nameof(CashEquityOrderSummaryTable))]
    public class CashEquityOrderSummaryTable : CashEquityOrderSummaryViewBase
    {
        public CashEquityOrderSummaryTable(RectangleF bounds) : base(bounds)
        {
        }

        public CashEquityOrderSummaryTable(System.IntPtr handle)
            : base(handle)
        {
        }

        public override string LayoutId { get; } = nameof(CashEquityOrderSummaryTable);

        protected override LabelStyle OptionNameStyle { get; } = LabelStyle.TableViewItemDetail;
        protected override LabelStyle OptionValueStyle { get; } = LabelStyle.TableViewItemDetailValue;

        protected override LabelStyle TotalLabelStyle { get; } = LabelStyle.TableViewItemName;
        protected override LabelStyle TotalValueLabelStyle { get; } = LabelStyle.TableViewItemNameValue;
    }
}
