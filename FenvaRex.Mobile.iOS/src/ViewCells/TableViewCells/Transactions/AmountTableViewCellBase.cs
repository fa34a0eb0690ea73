/*
 * Abstract base for table cells that edit an amount presentation object. Subclasses supply the
 * decimal text input and the separator view. When the nib loads, this base colours the separator.
 * The Bind hook is an empty virtual that this class itself never calls.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using FenvaRex.Mobile.Core.ResourceProviders;
using FenvaRex.Mobile.Core.ResourceProviders.Interfaces;
using FenvaRex.Mobile.iOS.ResourceProvidersAvailability.Popups;
using FenvaRex.Mobile.iOS.ResourceProvidersAvailability.Scheme;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewCells.SwipeableCellBase;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.SourceSteps;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    public abstract class AmountTableViewCellBase <TViewModel> : VolatileHeightViewCell where TViewModel : IAmountPOBase
    {
        protected abstract CiDecimalTextInput AmountDecimalBaseTextInput { get; }
        protected abstract UIView SeparatorLineView { get; }

        protected virtual void Bind(MvxFluentBindingDescriptionSet <AmountTableViewCellBase <TViewModel>, TViewModel> set)
        { }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // SeparatorLineView is abstract, so a subclass must return a connected outlet by the
            // time AwakeFromNib runs; a null view here throws.
            SeparatorLineView.BackgroundColor = CiMobileStyle.PrimaryColor;
        }
    }
}
