/*
 * Builds a demo screen of seven CiDebugLabel instances stacked in a container, all bound to the
 * view model's Label, plus a column of switches that toggle formatting options. BeforeBinding
 * creates the labels, adds them to the container, resizes the container to the view width and
 * builds one switch row per listed FormattedTextLabelTypes value. Bind then attaches each label to
 * Label through a simple-text or formatted-text mapping, and routes link taps on the formatted
 * label to the view model's alert navigation. Switch changes come back through
 * SwitchViewOnValueChanged, which reads the row's title and calls ChangeLabelTypeCommand with the
 * matching option and the switch state.
 */
using System;
using System.Runtime.CompilerServices;
using CIABase.Abstractions;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Localisation.Localisation.Labels;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.DebuggingHelpers;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using UIKit;
using static FenvaRex.Mobile.Core.Localisation.Localisation.Labels.CiInformationLabel;
using static FenvaRex.Mobile.iOS.DebuggingHelpers.CiDebugLabel;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibraryLabelsViewController")]
    public class UILibraryLabelsViewController : ViewControllerBase<UILibraryLabelsViewModel>
    {
        /// <summary>
        /// The seven labels differ only in DebugLabelType and mapping. The five superscript labels
        /// are configured identically.
        /// </summary>
        private CiDebugLabel _simpleTextLabel;
        private CiDebugLabel _formattedTextLabel;
        private CiDebugLabel _superscriptLabel;
        private CiDebugLabel _superscriptLabel2;
        private CiDebugLabel _superscriptLabel3;
        private CiDebugLabel _superscriptLabel4;
        private CiDebugLabel _superscriptLabel5;
        private UIStackView _containerStackView;
        private NSLayoutConstraint _containerStackViewWidthConstraint;
        private UIStackView _optionsStackView;

        /// <summary>
        /// These are setter-only outlet properties that receive the designer views into the private
        /// fields.
        /// </summary>
        [UsedImplicitly]
        [Outlet(nameof(ContainerStackView))]
        private UIStackView ContainerStackView
        {
            set
            { _containerStackView = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(ContainerStackViewWidthConstraint))]
        private NSLayoutConstraint ContainerStackViewWidthConstraint
        {
            set
            { _containerStackViewWidthConstraint = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(OptionsStackView))]
        private UIStackView OptionsStackView
        {
            set
            { _optionsStackView = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeBinding()
        {
            // All labels are created here, before Bind runs, so the binding lambdas find non-null
            // fields.
            _simpleTextLabel = new CiDebugLabel(labelSize: LabelSize.Large)
            {
                DebugLabelType = DebugLabelType.WithoutFinancialInformation,
            };
            _formattedTextLabel = new CiDebugLabel(labelSize: LabelSize.Large)
            {
                DebugLabelType = DebugLabelType.WithFinancialInformation,
            };
            _superscriptLabel = new CiDebugLabel(labelSize: LabelSize.Large)
            {
                DebugLabelType = DebugLabelType.WithSuperscript,
            };
            _superscriptLabel2 = new CiDebugLabel(labelSize: LabelSize.Large)
            {
                DebugLabelType = DebugLabelType.WithSuperscript,
            };
            _superscriptLabel3 = new CiDebugLabel(labelSize: LabelSize.Large)
            {
                DebugLabelType = DebugLabelType.WithSuperscript,
            };
            _superscriptLabel4 = new CiDebugLabel(labelSize: LabelSize.Large)
            {
                DebugLabelType = DebugLabelType.WithSuperscript,
            };
            _superscriptLabel5 = new CiDebugLabel(labelSize: LabelSize.Large)
            {
                DebugLabelType = DebugLabelType.WithSuperscript,
            };

            // The order of AddArrangedSubview calls is the order in which the labels appear in the
            // container.
            _containerStackView.AddArrangedSubview(_simpleTextLabel);
            _containerStackView.AddArrangedSubview(_formattedTextLabel);
            _containerStackView.AddArrangedSubview(_superscriptLabel);
            _containerStackView.AddArrangedSubview(_superscriptLabel2);
            _containerStackView.AddArrangedSubview(_superscriptLabel3);
            _containerStackView.AddArrangedSubview(_superscriptLabel4);
            _containerStackView.AddArrangedSubview(_superscriptLabel5);

            // The designer width constraint is deactivated and then replaced, through the outlet
            // setter, by one that makes the container 10 points narrower than the root view. For
            // example, the container is 365 points wide on a 375-point view. The new constraint is
            // then activated.
            _containerStackViewWidthConstraint.Active = false;
            ContainerStackViewWidthConstraint = _containerStackView.WidthAnchor.ConstraintEqualTo(View.WidthAnchor, -10);
            _containerStackViewWidthConstraint.Active = true;

            // UIRectEdge.None keeps the view from extending under the navigation and tool bars.
            EdgesForExtendedLayout = UIRectEdge.None;

            // Titles come from the enum's ToString, which yields the member name. They therefore
            // match the nameof cases that SwitchViewOnValueChanged compares against.
            AddSwitch(FormattedTextLabelTypes.Colour.ToString());
            AddSwitch(FormattedTextLabelTypes.Strike.ToString());
            AddSwitch(FormattedTextLabelTypes.Italic.ToString());
            AddSwitch(FormattedTextLabelTypes.Bold.ToString());
            AddSwitch(FormattedTextLabelTypes.Decimal.ToString());
            AddSwitch(FormattedTextLabelTypes.Resize.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, UILibraryLabelsViewModel> set)
        {
            // Every label is bound to the same Label property. Only _formattedTextLabel uses the
            // formatted-text mapping.
            set.BindPropertiesWithMapping(ViewModel, () => _simpleTextLabel, v => v.Label, StyleBinding.Create(new UILabelSimpleTextMapping()));
            set.BindPropertiesWithMapping(ViewModel, () => _formattedTextLabel, v => v.Label, StyleBinding.Create(new UILabelFormattedTextMapping()));
            set.BindPropertiesWithMapping(ViewModel, () => _superscriptLabel, v => v.Label, StyleBinding.Create(new UILabelSimpleTextMapping()));
            set.BindPropertiesWithMapping(ViewModel, () => _superscriptLabel2, v => v.Label, StyleBinding.Create(new UILabelSimpleTextMapping()));
            set.BindPropertiesWithMapping(ViewModel, () => _superscriptLabel3, v => v.Label, StyleBinding.Create(new UILabelSimpleTextMapping()));
            set.BindPropertiesWithMapping(ViewModel, () => _superscriptLabel4, v => v.Label, StyleBinding.Create(new UILabelSimpleTextMapping()));
            set.BindPropertiesWithMapping(ViewModel, () => _superscriptLabel5, v => v.Label, StyleBinding.Create(new UILabelSimpleTextMapping()));

            ((CiDebugLabel)_formattedTextLabel).RecognizeLinksMiddleware.AddAction((path) =>
            {
                // The tapped link's path becomes the alert content, tagged with the label's
                // current HyperlinkElementIndex.
                ViewModel.NavigateToAlert(new CiInformationLabelContent(path)
                {
                    HyperlinkElementIndex = (_formattedTextLabel as CiDebugLabel).HyperlinkElementIndex
                });
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSwitch(string title)
        {
            // Each option row is a horizontal stack holding a title label followed by its switch,
            // centred vertically with 10 points between them.
            var view = new UIStackView
            {
                Axis = UILayoutConstraintAxis.Horizontal,
                Distribution = UIStackViewDistribution.Fill,
                Alignment = UIStackViewAlignment.Center,
                Spacing = 10
            };

            var label = new UILabel { Text = title, AdjustsFontSizeToFitWidth = true };

            var uiSwitch = new UISwitch();
            // All switches share one handler, which identifies the option from the row's label
            // rather than from the switch itself.
            uiSwitch.ValueChanged += SwitchViewOnValueChanged;

            view.AddArrangedSubview(label);
            view.AddArrangedSubview(uiSwitch);

            _optionsStackView.AddArrangedSubview(view);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwitchViewOnValueChanged(object sender, EventArgs e)
        {
            var @switch = (UISwitch)sender;

            // The switch's superview is the row stack built by AddSwitch.
            var stackView = (UIStackView)@switch.Superview;


            // A row built by AddSwitch has two arranged subviews, label then switch, so the label
            // sits at index 0. A row with any other count is read at index 1.
            var labelIndex = (int)stackView.ArrangedSubviews.Length == 2 ? 0 : 1;

            var label = (UILabel)stackView.ArrangedSubviews[labelIndex];
            
            // Each option title matches exactly one case, and a title with no matching case sends
            // no command. For example, turning the Bold switch on calls
            // ChangeLabelTypeCommand(Bold, true).
            switch (label.Text)
            {
                case nameof (FormattedTextLabelTypes.Colour):
                    ViewModel.ChangeLabelTypeCommand(FormattedTextLabelTypes.Colour, @switch.On);
                    break;
                case nameof (FormattedTextLabelTypes.Strike):
                    ViewModel.ChangeLabelTypeCommand(FormattedTextLabelTypes.Strike, @switch.On);
                    break;
                case nameof (FormattedTextLabelTypes.Italic):
                    ViewModel.ChangeLabelTypeCommand(FormattedTextLabelTypes.Italic, @switch.On);
                    break;
                case nameof (FormattedTextLabelTypes.Bold):
                    ViewModel.ChangeLabelTypeCommand(FormattedTextLabelTypes.Bold, @switch.On);
                    break;
                case nameof (FormattedTextLabelTypes.Decimal):
                    ViewModel.ChangeLabelTypeCommand(FormattedTextLabelTypes.Decimal, @switch.On);
                    break;
                case nameof (FormattedTextLabelTypes.Resize):
                    ViewModel.ChangeLabelTypeCommand(FormattedTextLabelTypes.Resize, @switch.On);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
