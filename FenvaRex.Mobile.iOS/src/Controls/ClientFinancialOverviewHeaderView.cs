/*
 * A header panel that shows three financial values (available funds, equity, margin) in one
 * horizontal row, with an expand arrow at the end. When the view moves to a window, it binds its
 * write-only properties to an IClientFinancialOverviewViewModel. Each bound value is stored and a
 * layout pass is requested, and LayoutSubviews then copies the stored strings into the labels and
 * resizes the fonts. A tap anywhere in the row runs the bound expand command. Pause and Resume
 * swap the background between the warning and normal colors.
 */
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.iOS.Settings;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Shared.Abstractions.Services.Implementations;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register(nameof(ClientFinancialOverviewHeaderView))]
    public class ClientFinancialOverviewHeaderView : MvxView, IPauseResume
    {
        private UITapGestureRecognizer _uiTapGestureRecognizer;
        /// <summary>
        /// The first label and value sit directly in the horizontal row, while the second and third
        /// pairs are each wrapped in a vertical group.
        /// </summary>
        private CiLabel _firstOptionLabel, _firstOptionValue;
        private CiLabel _secondOptionLabel, _secondOptionValue;
        private UIStackView _secondOptionGroup;
        private CiLabel _thirdOptionLabel, _thirdOptionValue;
        private UIStackView _thirdOptionGroup;
        private UIImageView _expandingImageView;
        /// <summary>
        /// These hold the latest bound strings until the next layout pass writes them into the
        /// value labels.
        /// </summary>
        private string _firstValue;
        private string _secondValue;
        private string _thirdValue;
        private UIStackView _mainContainer;
        private bool _isPaused;
        /// <summary>
        /// This stays null until the binding set is applied, so ExecuteExpandCommand guards the
        /// call.
        /// </summary>
        private IMvxCommand _expandCommand;

        /// <summary>
        /// The property is write-only so that the binding can push the view model's command in.
        /// </summary>
        public IMvxCommand ExpandCommand { set => _expandCommand = value; }

        /// <summary>
        /// Setting this stores the string and requests a layout pass; the label changes when
        /// LayoutSubviews calls OnTextChanged, not at the moment of binding.
        /// </summary>
        public string FirstValue { set { _firstValue = value; SetNeedsLayout(); } }

        /// <summary>
        /// The second value uses the same deferred update as FirstValue.
        /// </summary>
        public string SecondValue { set { _secondValue = value; SetNeedsLayout(); } }

        public string ThirdValue { set { _thirdValue = value; SetNeedsLayout(); } }

        [Preserve(Conditional = true)]
        public ClientFinancialOverviewHeaderView()
        {
            // Only this constructor builds the subviews; the handle constructor leaves every
            // control field unset.
            Initialize();
        }

        [Preserve(Conditional = true)]
        public ClientFinancialOverviewHeaderView(IntPtr handle)
            : base(handle)
        {
        }

        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);
            // Bind runs on every window change, including removal, when window is null.
            Bind();
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // A 1.5-point corner rounding is applied to the three value labels only.
            var cornerRadius = 1.5f;
            _firstOptionValue.Layer.CornerRadius = cornerRadius;
            _secondOptionValue.Layer.CornerRadius = cornerRadius;
            _thirdOptionValue.Layer.CornerRadius = cornerRadius;
            // Text is reassigned on every layout pass, so values bound since the last pass appear
            // here. The first header text is read from resources and upper-cased each time.
            OnTextChanged();
            // This runs after the text is set, and the 18-point size replaces whatever size the
            // label style gave.
            UpdateFontSize(18);
        }

        public void Pause()
        {
            _isPaused = true;
            // The color is resolved against the current trait collection at the moment Pause or
            // Resume is called.
            BackgroundColor = ViewColorSettings.Warning.Get(UITraitCollection.CurrentTraitCollection);
        }

        public void Resume()
        {
            _isPaused = false;
            BackgroundColor = ViewColorSettings.Background.Get(UITraitCollection.CurrentTraitCollection);
        }

        private void Initialize()
        {
            // The recognizer is created here but attached to the container only after the
            // container is built and added.
            _uiTapGestureRecognizer = new UITapGestureRecognizer(ExecuteExpandCommand);
            _firstOptionLabel = new CiLabel().Basic()
                                             .With(x=>x.UILabelStyleType = new LabelStyleType.Secondary())
                                             .WithBackgroundColor(UIColor.Clear)
                                             .WithAccessibilityIdentifier(ComponentIds.ClientFinancialOverviewAvailableFunds);
            _firstOptionValue = new CiLabel().Basic()
                                             .With(x=>x.UILabelStyleType = new LabelStyleType.Secondary())
                                             .WithAccessibilityIdentifier(ComponentIds.ClientFinancialOverviewAvailableFundsValue);
            _secondOptionLabel = new CiLabel().Basic()
                                              .With(x => x.UILabelStyleType = new LabelStyleType.Secondary())
                                              .WithBackgroundColor(UIColor.Clear)
                                              .WithAccessibilityIdentifier(ComponentIds.ClientFinancialOverviewEquity);
            _secondOptionValue = new CiLabel().Basic()
                                              .With(x => x.UILabelStyleType = new LabelStyleType.Secondary())
                                              .WithAccessibilityIdentifier(ComponentIds.ClientFinancialOverviewEquityValue);
            // The second and third pairs stack the caption above the value, with no spacing
            // between them.
            _secondOptionGroup = new UIStackView().Build(UIStackViewDistribution.FillProportionally, UILayoutConstraintAxis.Vertical, 0, _secondOptionLabel, _secondOptionValue);
            _thirdOptionLabel = new CiLabel().Basic()
                                             .With(x => x.UILabelStyleType = new LabelStyleType.Secondary())
                                             .WithBackgroundColor(UIColor.Clear)
                                             .WithAccessibilityIdentifier(ComponentIds.ClientFinancialOverviewMargin);
            _thirdOptionValue = new CiLabel().Basic()
                                             .With(x => x.UILabelStyleType = new LabelStyleType.Secondary())
                                             .WithAccessibilityIdentifier(ComponentIds.ClientFinancialOverviewMarginValue);
            _thirdOptionGroup = new UIStackView().Build(UIStackViewDistribution.FillProportionally, UILayoutConstraintAxis.Vertical, 0, _thirdOptionLabel, _thirdOptionValue);
            _expandingImageView = new UIImageView().Basic().WithContentMode(UIViewContentMode.Center);
            // The row uses 10-point spacing and 15-point leading and trailing margins.
            // Autoresizing masks are off, so only explicit constraints position it.
            _mainContainer = new UIStackView().Build(UIStackViewDistribution.FillProportionally, UILayoutConstraintAxis.Horizontal)
                                              .WithSpacing(10)
                                              .WithLayoutMarginsRelativeArrangement(true)
                                              .WithLayoutMargins(true, 0, 15, 0, 15)
                                              .WithSubviews(_firstOptionLabel, _firstOptionValue, _secondOptionGroup, _thirdOptionGroup, _expandingImageView)
                                              .WithTranslatesAutoresizingMaskIntoConstraints(false);
            // The container must be added as a subview before any constraints that relate it to
            // this view are created.
            Add(_mainContainer);
            _mainContainer.SetSubviewsBackgroundColors(UIColor.Clear);
            // The recognizer is attached to the container, so a tap anywhere inside the row fires
            // the expand command.
            _mainContainer.AddGestureRecognizer(_uiTapGestureRecognizer);
            SetupConstraints();
            SetAccessibilityIdentifiers();
            SetStyles();
        }

        private void SetAccessibilityIdentifiers()
        {
            this.SetStaticAccessibilityTraits();
            AccessibilityIdentifier = ComponentIds.ClientFinancialOverviewPanel;
            // An image view is not an accessibility element by default, so it is enabled here to
            // make its identifier reachable.
            _expandingImageView.IsAccessibilityElement = true;
            _expandingImageView.AccessibilityIdentifier = ComponentIds.ClientFinancialOverviewExpandButton;
        }

        private void SetStyles()
        {
            // The arrow is a 13-point filled icon with separate light and dark lowlight colors.
            _expandingImageView.Image = IonIconsHelper.GetFilledArrowUpIcon(13, ViewColorSettings.LowlightText, ViewColorSettings.LowlightTextDark);
        }

        private void OnTextChanged()
        {
            _firstOptionLabel.Text = Resources.GetResourceString("AccountOverview_AvailableFundsHeader").ToUpper();
            _firstOptionValue.Text = _firstValue;
            _secondOptionValue.Text = _secondValue;
            _thirdOptionValue.Text = _thirdValue;
        }

        private void UpdateFontSize(int fontSize)
        {
            _firstOptionLabel.Font = _firstOptionLabel.Font.WithSize(fontSize);
            _firstOptionValue.Font = _firstOptionValue.Font.WithSize(fontSize);
            _secondOptionValue.Font = _secondOptionLabel.Font.WithSize(fontSize);
            _thirdOptionValue.Font = _thirdOptionValue.Font.WithSize(fontSize);
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<ClientFinancialOverviewHeaderView, IClientFinancialOverviewViewModel>();
            // A tap therefore runs the view model's OnExpandToggle command.
            set.Bind(this).For(x => x.ExpandCommand).To(x => x.OnExpandToggle);
            set.Bind(this).For(x => x.FirstValue).To(x => x.AvailableFunds);
            set.Bind(this).For(x => x.SecondValue).To(x => x.Equity);
            set.Bind(this).For(x => x.ThirdValue).To(x => x.Margin);
            // Hidden is bound to IsDisplayingVerificationFailed, so the header hides only while
            // verification has failed.
            set.Bind(this).For(v => v.Hidden).To(vm => vm.IsDisplayingVerificationFailed);
            // Apply starts the bindings, and the first values arrive through the setters, which
            // then request layout.
            set.Apply();
        }

        private void ExecuteExpandCommand()
        {
            // Taps that arrive before a command is bound do nothing.
            _expandCommand?.Execute();
        }
    }
}
