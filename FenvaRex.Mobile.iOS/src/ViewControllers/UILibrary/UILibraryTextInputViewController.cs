/*
 * Builds a preview page of eight shared text inputs in code and ties each one's text field to a
 * value on the view model. ViewDidLoad creates a keyboard reveal controller, then replaces the
 * input properties with new instances, adds and constrains them, and sets their selection and
 * return-key options in one pass over the subviews. Bind reads those same properties, so it relies
 * on the instances created in ViewDidLoad. The keyboard controller is released in
 * WillMoveToParentViewController when the page leaves its parent, and ReleaseDesignerOutlets
 * disposes whichever inputs are set.
 */
using FenvaRex.Mobile.iOS.UILibrary.BottomSheet;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using UIKit;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.iOS.DataSources.TableSources.UILibrary;
using FenvaRex.Mobile.Core.Resources;
using Foundation;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.Extensions;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.iOS.ViewCells.UILibrary;
using FenvaRex.Mobile.DotNet.Standard.Extensions.TimeOut;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using CoreGraphics;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    /// <summary>
    /// Developer preview page that lays out every shared text input type with fixed offsets so
    /// their states can be checked side by side.
    /// </summary>
    [Register("UILibraryTextInputViewController")]
    public class UILibraryTextInputViewController : ViewControllerBase<UILibraryTextInputViewModel>
    {
        /// <summary>
        /// Layout anchor for three other inputs: FirstTextEntry takes its left edge and width,
        /// NegativeDecimalInput its left and right edges, and StopLossTakeProfit sits against its
        /// right edge.
        /// </summary>
        [Outlet]
        private CiDecimalTextInput DecimalInput { get; set; }
        /// <summary>
        /// The lowest row, 490 points from the top, bound to AnotherDecimalValue.
        /// </summary>
        [Outlet]
        private CiDecimalTextInput FifthTextEntry { get; set; }
        [Outlet]
        private CiTextInput FirstTextEntry { get; set; }
        /// <summary>
        /// Bound through FormattedLabelTextField rather than the title variant that DecimalInput,
        /// FifthTextEntry and NegativeDecimalInput use.
        /// </summary>
        [Outlet]
        private CiDecimalTextInput FourthTextEntry { get; set; }
        /// <summary>
        /// Has no width constraint of its own; its width comes from aligning both edges with
        /// DecimalInput.
        /// </summary>
        [Outlet]
        private CiDecimalTextInput NegativeDecimalInput { get; set; }
        [Outlet]
        private CiTextInput SecondTextEntry { get; set; }
        /// <summary>
        /// Example: in a 375-point wide view, DecimalInput spans x 10 to 135 (375 - 250 = 125
        /// wide). This input then covers x 135 to 215 and shares DecimalInput's bottom edge, so
        /// both occupy 70 to 130 from the top.
        /// </summary>
        [Outlet]
        private CiProfitLossTextInput StopLossTakeProfit { get; set; }
        /// <summary>
        /// Placed 280 points from the top and bound to SomePasswordValue like the plain text
        /// inputs.
        /// </summary>
        [Outlet]
        private CiPasswordTextInput ThirdTextEntry { get; set; }

        /// <summary>
        /// Owned by this page and disposed when it leaves its parent, so the keyboard observer does
        /// not outlive it.
        /// </summary>
        private KeyboardRevealViewByChangeFrameController _keyboardSlide;

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // Takes the page itself rather than any one input, and is made before the inputs
            // exist.
            _keyboardSlide = new KeyboardRevealViewByChangeFrameController(this);

            // The outlets are created in code here, so any designer-assigned instances are
            // replaced before layout.
            DecimalInput = new CiDecimalTextInput();
            FifthTextEntry = new CiDecimalTextInput();
            FirstTextEntry = new CiTextInput();
            FourthTextEntry = new CiDecimalTextInput();
            NegativeDecimalInput = new CiDecimalTextInput();
            SecondTextEntry = new CiTextInput();
            StopLossTakeProfit = new CiProfitLossTextInput();
            ThirdTextEntry = new CiPasswordTextInput();

            // Without this, autoresizing masks would add their own constraints, which can conflict
            // with the ones added below.
            DecimalInput.TranslatesAutoresizingMaskIntoConstraints = false;
            FifthTextEntry.TranslatesAutoresizingMaskIntoConstraints = false;
            FirstTextEntry.TranslatesAutoresizingMaskIntoConstraints = false;
            FourthTextEntry.TranslatesAutoresizingMaskIntoConstraints = false;
            NegativeDecimalInput.TranslatesAutoresizingMaskIntoConstraints = false;
            SecondTextEntry.TranslatesAutoresizingMaskIntoConstraints = false;
            StopLossTakeProfit.TranslatesAutoresizingMaskIntoConstraints = false;
            ThirdTextEntry.TranslatesAutoresizingMaskIntoConstraints = false;

            // The inputs must be in the view hierarchy before the constraints relating them to
            // View and to DecimalInput are added; UIKit rejects constraints between views that
            // share no ancestor.
            this.View.AddSubviews(DecimalInput,
                                FifthTextEntry,
                                FirstTextEntry,
                                FourthTextEntry,
                                NegativeDecimalInput,
                                SecondTextEntry,
                                StopLossTakeProfit,
                                ThirdTextEntry);

            // Offsets from the top are fixed (10, 70, 140, 210, 280, 420, 490) with 60-point heights,
            // leaving gaps between rows; widths are the view width minus 250 to leave room to the
            // right.
            this.View.AddConstraints(
                DecimalInput.AtLeftOf(this.View, 10),
                DecimalInput.WithSameTop(this.View).Plus(70),
                DecimalInput.WithSameWidth(this.View).Minus(250),
                DecimalInput.Height().EqualTo(60),

                FifthTextEntry.AtLeftOf(this.View, 10),
                FifthTextEntry.WithSameTop(this.View).Plus(490),
                FifthTextEntry.WithSameWidth(this.View).Minus(250),
                FifthTextEntry.Height().EqualTo(60),

                FirstTextEntry.AtLeftOf(this.DecimalInput),
                FirstTextEntry.WithSameTop(this.View).Plus(10),
                FirstTextEntry.WithSameWidth(DecimalInput),
                FirstTextEntry.Height().EqualTo(60),

                FourthTextEntry.AtLeftOf(this.View, 10),
                FourthTextEntry.WithSameTop(this.View).Plus(420),
                FourthTextEntry.WithSameWidth(this.View).Minus(250),
                FourthTextEntry.Height().EqualTo(60),

                NegativeDecimalInput.WithSameTop(this.View).Plus(210),
                NegativeDecimalInput.AlignLeftWithLeft(DecimalInput),
                NegativeDecimalInput.AlignRightWithRight(DecimalInput),
                NegativeDecimalInput.Height().EqualTo(60),

                SecondTextEntry.AtLeftOf(this.View, 10),
                SecondTextEntry.WithSameTop(this.View).Plus(140),
                SecondTextEntry.WithSameWidth(this.View).Minus(250),
                SecondTextEntry.Height().EqualTo(60),

                StopLossTakeProfit.AlignBottomWithBottomOf(DecimalInput),
                StopLossTakeProfit.AlignLeftWithRightOf(DecimalInput),
                StopLossTakeProfit.Height().EqualTo(60),
                StopLossTakeProfit.Width().EqualTo(80),

                ThirdTextEntry.AtLeftOf(this.View, 10),
                ThirdTextEntry.WithSameTop(this.View).Plus(280),
                ThirdTextEntry.WithSameWidth(this.View).Minus(250),
                ThirdTextEntry.Height().EqualTo(60));

            // Runs after AddSubviews, so only the inputs added above are visited; other subviews
            // match neither type check.
            foreach (var textInput in this.View.Subviews)
            {
                // The properties declared as CiDecimalTextInput (DecimalInput, FourthTextEntry,
                // FifthTextEntry, NegativeDecimalInput) match here. The other inputs match only if
                // their runtime type derives from it.
                if (textInput is CiDecimalTextInput ciDecimalTextInput)
                {
                    ciDecimalTextInput.SelectCharactersOnChange = true;
                }

                // Both checks can hit the same view, since decimal inputs also get the Done return
                // key when they derive from CiBaseTextInput.
                if (textInput is CiBaseTextInput ciTextInput)
                {
                    // The key is chosen first, then the value is applied under that key, so Done
                    // is read as the return key type.
                    ciTextInput.InputKey = EditableTextInputKey.ReturnKeyType;
                    ciTextInput.SetInputItemValue(UIReturnKeyType.Done);
                }
            }
        }

        public override void WillMoveToParentViewController(UIViewController parent)
        {
            base.WillMoveToParentViewController(parent);

            // A null parent means this page is being removed, the only point where the keyboard
            // controller is released.
            if (parent == null)
            {
                // Any move to a non-null parent keeps the controller alive; only removal releases
                // it.
                _keyboardSlide.Dispose();
            }
        }

        /// <summary>
        /// Each line ties one input's inner text field to a view model value by name. The first
        /// text field's title variant shows ATextValue, for example, while the plain variant of
        /// SecondTextEntry shows SomeTextValue.
        /// </summary>
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryTextInputViewModel> set)
        {
            set.Bind(DecimalInput.FormattedLabelTitleTextField()).For(view => view.Text).To(viewModel => viewModel.ADecimalValue);
            set.Bind(FifthTextEntry.FormattedLabelTitleTextField()).For(view => view.Text).To(viewModel => viewModel.AnotherDecimalValue);
            set.Bind(FirstTextEntry.FormattedLabelTitleTextField()).For(view => view.Text).To(viewModel => viewModel.ATextValue);
            // Uses the plain text field accessor, matching SecondTextEntry and ThirdTextEntry
            // rather than the title accessor used by the other decimal inputs.
            set.Bind(FourthTextEntry.FormattedLabelTextField()).For(view => view.Text).To(viewModel => viewModel.SomeDecimalValue);
            set.Bind(NegativeDecimalInput.FormattedLabelTitleTextField()).For(view => view.Text).To(viewModel => viewModel.NegativeDecimal);
            set.Bind(SecondTextEntry.FormattedLabelTextField()).For(view => view.Text).To(viewModel => viewModel.SomeTextValue);
            // Shares ADecimalValue with DecimalInput, so editing either one updates the other
            // through the view model.
            set.Bind(StopLossTakeProfit.FormattedLabelTitleTextField()).For(view => view.Text).To(viewModel => viewModel.ADecimalValue);
            // The password input is bound by its text just like the other fields; no separate
            // masking binding is set here.
            set.Bind(ThirdTextEntry.FormattedLabelTextField()).For(view => view.Text).To(viewModel => viewModel.SomePasswordValue);
        }

        /// <summary>
        /// The null-conditional calls skip any input that was never assigned. After ViewDidLoad,
        /// the instances disposed are the ones created in code.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            DecimalInput?.Dispose();
            FifthTextEntry?.Dispose();
            FirstTextEntry?.Dispose();
            FourthTextEntry?.Dispose();
            NegativeDecimalInput?.Dispose();
            SecondTextEntry?.Dispose();
            StopLossTakeProfit?.Dispose();
            ThirdTextEntry?.Dispose();
        }
    }
}
