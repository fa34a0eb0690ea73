/*
 * Table cell for choosing how an order expires: until cancelled, or until a time picked from a
 * date-and-time wheel that replaces the text field's keyboard. Bind wires the
 * OrderExpirationTypeOption data context to the title, error text, two segment buttons, the
 * field's text, and two write-only properties. Those setters restyle the buttons and push the view
 * model's date back into the picker. In the other direction, the picker's ValueChanged handler
 * builds a new DateExpiryTransactionOption and stores it on the data context. Handlers are
 * attached and detached as the cell enters and leaves a window, which relies on AwakeFromNib
 * having created _datePicker first.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Transactions.Common;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Helpers;
using FenvaRex.Mobile.iOS.Utils;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using System.Threading.Tasks;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Utils.DelegateClasses;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.Core.Schemes.Buttons;
using UIKit;
using CoreGraphics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Shared.Infrastructure.Constants;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    [Register("OrderExpirationTransactionOptionTableViewCell")]
    public partial class OrderExpirationTransactionOptionTableViewCell : MvxTableViewCell, INotifyPropertyChanged
    {
        /// <summary>
        /// Milliseconds FocusExpiryDateField waits after a touch-down before hiding the field's
        /// cursor.
        /// </summary>
        private const int TimeToWaitToShowExpiryDateTextField = 50;
        private const float OrderExpirationButtonBorderWidth = 1;

        public static readonly NSString Key = new NSString(nameof(OrderExpirationTransactionOptionTableViewCell));
        public static readonly UINib Nib;

        private UIDatePicker _datePicker;
        private DateTime _expiryDateTimeUtc;
        /// <summary>
        /// Last applied expiry type; the ExpiryType setter compares against it to skip repeats, and
        /// the picker handler passes it into each new DateExpiryTransactionOption.
        /// </summary>
        private OrderApplicability _expiryType;

        static OrderExpirationTransactionOptionTableViewCell()
        {
            Nib = UINib.FromName(nameof(OrderExpirationTransactionOptionTableViewCell), NSBundle.MainBundle);
        }

        protected OrderExpirationTransactionOptionTableViewCell(IntPtr handle)
            : base(handle)
        {
            this.DelayBind(Bind);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Resolved from the IoC container on every access rather than cached, and so are the two
        /// button schemes below.
        /// </summary>
        private static IThemeRepository ThemeRepository => Mvx.IoCProvider.Resolve<IThemeRepository>();

        private ButtonColorScheme ActiveScheme => ThemeRepository.ButtonPalette.Get(ButtonPaletteIdentifiers.ActiveButtonColors);

        private ButtonColorScheme InactiveScheme => ThemeRepository.ButtonPalette.Get(ButtonPaletteIdentifiers.InactiveButtonColors);

        /// <summary>
        /// Null when the DataContext is missing or of another type; the ExpiryDateTimeUtc setter
        /// allows for that with null-conditional access.
        /// </summary>
        private OrderExpirationTypeOption OrderExpirationTypeOption => DataContext as OrderExpirationTypeOption;

        public override void AwakeFromNib()
        {
            SetStyle();

            // Underlines the field using the active button scheme.
            ExpiryDateTextField.SetBottomBorder(ThemeRepository.ButtonPalette.Get(ButtonPaletteIdentifiers.ActiveButtonColors), false, false, false);

            // The picker becomes the field's input view. Its minimum is the current time passed
            // through the client time zone conversion, so earlier dates cannot be picked.
            _datePicker = new UIDatePicker()
            {
                BackgroundColor = UIColor.White,
                Mode = UIDatePickerMode.DateAndTime,
                MinimumDate = ((DateTime)NSDate.Now).ClientTimeZoneFromNSDate().ToNSDate()
            };

            ExpiryDateTextField.InputView = _datePicker;

            // The accessory bar shown above the picker is built from a handler that holds both the
            // field and the picker.
            var commandHandler = new OrderExpirationTransactionOptionTableViewCellKeyboardCommandHandler(ExpiryDateTextField, _datePicker);

            ExpiryDateTextField.InputAccessoryView = TextInputAccessoryHelper.CreateWithHandler(commandHandler);

            base.AwakeFromNib();
        }

        /// <summary>
        /// A null window means the cell is leaving the screen, so field and picker handlers are
        /// removed; they are added again when it moves into a window.
        /// </summary>
        public override void WillMoveToWindow(UIWindow window)
        {
            if (window == null)
            {
                DetachEvents();
            }
            else
            {
                AttachEvents();
            }

            base.WillMoveToWindow(window);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void AttachEvents()
        {
            ExpiryDateTextField.TouchDown += FocusExpiryDateField;
            ExpiryDateTextField.EditingDidBegin += ExpiryDateTextFieldOnAllEvents;

            _datePicker.ValueChanged += DatePickerOnValueChanged;
        }

        private void DetachEvents()
        {
            ExpiryDateTextField.TouchDown -= FocusExpiryDateField;
            ExpiryDateTextField.EditingDidBegin -= ExpiryDateTextFieldOnAllEvents;

            _datePicker.ValueChanged -= DatePickerOnValueChanged;
        }

        private void SetStyle()
        {
            ErrorLabel.Font = ThemeRepository.GetFont(FontIdentifiers.OrderTransactionsExpiryHelpError);
            ErrorLabel.TextColor = ThemeRepository.GetColor(ColorIdentifiers.ErrorTextColor);

            TitleLabel.Font = ThemeRepository.GetFont(FontIdentifiers.OrderTransactionsExpiryLabel);
            TitleLabel.TextColor = ThemeRepository.GetColor(ColorIdentifiers.DarkTextColor);

            ExpiryDateTextField.TextColor = ThemeRepository.GetColor(ColorIdentifiers.LightTextColor);
            ExpiryDateTextField.AttributedPlaceholder = new NSAttributedString(OrderTransactionsConstants.ExpiryDetailPlaceHolder, ThemeRepository.GetFont(FontIdentifiers.OrderTransactionsExpiryDate), ThemeRepository.GetColor(ColorIdentifiers.DarkTextColor));

            UntilTimeButton.Layer.BorderWidth = OrderExpirationButtonBorderWidth;
            UntilCancelledButton.Layer.BorderWidth = OrderExpirationButtonBorderWidth;

            SeparatorLine.BackgroundColor = ActiveScheme.BackgroundColor;
            SeparatorLineCollapsed.BackgroundColor = ActiveScheme.BackgroundColor;
        }

        /// <summary>
        /// Declared async void because it is an event handler. It waits
        /// TimeToWaitToShowExpiryDateTextField milliseconds and then hides the cursor.
        /// </summary>
        private async void FocusExpiryDateField(object sender, EventArgs e)
        {
            await Task.Delay(TimeToWaitToShowExpiryDateTextField);

            ExpiryDateTextField.HideCursor();
        }

        private void ExpiryDateTextFieldOnAllEvents(object sender, EventArgs e)
        {
            HideCursorOnExpiryTextField();
        }

        /// <summary>
        /// The picker's Date is converted to a DateTime. The description of a new
        /// DateExpiryTransactionOption, built from the data context, _expiryType and that value, is
        /// written to the field through EditingChange. A second option built from the same inputs
        /// is then stored on the data context, which gets to reset it through
        /// RestOrderExpiryDateTransactionOptionIfNeeded. The value's UTC form is kept last.
        /// </summary>
        private void DatePickerOnValueChanged(object sender, EventArgs e)
        {
            var value = (DateTime)((UIDatePicker)sender).Date;

            ExpiryDateTextField.EditingChange(new DateExpiryTransactionOption(OrderExpirationTypeOption, _expiryType, value).ExpiryDateTransactionOptionDescription);

            OrderExpirationTypeOption.OrderExpiryDateTransactionOption = new DateExpiryTransactionOption(OrderExpirationTypeOption, _expiryType, value);

            OrderExpirationTypeOption.RestOrderExpiryDateTransactionOptionIfNeeded(OrderExpirationTypeOption.OrderExpiryDateTransactionOption);

            _expiryDateTimeUtc = value.ToUniversalTime();
        }

        private void HideCursorOnExpiryTextField()
        {
            ExpiryDateTextField.HideCursor();
        }

        /// <summary>
        /// Runs once through DelayBind, and disposing the set applies every binding. Several paths
        /// go through OrderExpiryDateTransactionOption, so when the data context reports that
        /// object replaced, as after a picker change, the buttons, type, text and date bound here
        /// update together.
        /// </summary>
        private void Bind()
        {
            using (var set = this.CreateBindingSet<OrderExpirationTransactionOptionTableViewCell, OrderExpirationTypeOption>())
            {
                BindSegmentedButton(UntilCancelledButton, OrderApplicability.UntilCancelled, set);
                BindSegmentedButton(UntilTimeButton, OrderApplicability.UntilTimeSpecified, set);

                // The title is Header followed by ExpireFormat, joined inside a binding
                // expression.
                set.Bind(TitleLabel)
                   .For(titleLabel => titleLabel.Text)
                   .ToExpression(orderExpirationTypeOption => string.Concat(orderExpirationTypeOption.Header, OrderTransactionsConstants.ExpireFormat));

                set.Bind(ErrorLabel)
                   .For(errorLabel => errorLabel.Text)
                   .To(orderExpirationTypeOption => orderExpirationTypeOption.ErrorMessage);

                // Bound by property name to this cell's public setter, so a change in the view
                // model's expiry type lands in ExpiryType below.
                set.Bind(this)
                   .For(nameof(ExpiryType))
                   .To(orderExpirationTypeOption => orderExpirationTypeOption.OrderExpiryDateTransactionOption.ExpiryType);

                set.Bind(ExpiryDateTextField)
                   .For(expiryDateTextField => expiryDateTextField.Text)
                   .To(viewModel => viewModel.OrderExpiryDateTransactionOption.ExpiryDateTransactionOptionDescription);

                set.Bind(this)
                   .For(nameof(ExpiryDateTimeUtc))
                   .To(orderExpirationTypeOption => orderExpirationTypeOption.OrderExpiryDateTransactionOption.ExpiryDateUtc);
            }
        }

        /// <summary>
        /// Write-only binding target. An equal value returns early, so the buttons are restyled and
        /// PropertyChanged is raised only on a real change; CallerMemberName supplies "ExpiryType".
        /// </summary>
        public OrderApplicability ExpiryType
        {
            set
            {
                if (_expiryType == value)
                {
                    return;
                }

                _expiryType = value;

                UpdateButtonsBorder(value);

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Write-only binding target for the view model's UTC expiry date. default(DateTime) is
        /// ignored, leaving the picker and field untouched. Any other value is converted to the
        /// client location and set on the picker without animation. The field text is then
        /// refreshed from the view model's description, keeping the current text when any link in
        /// that chain is null.
        /// </summary>
        public DateTime ExpiryDateTimeUtc
        {
            set
            {
                if (value == default)
                {
                    return;
                }

                var date = value.ToClientLocation().ToNSDate();

                // Pending layer animations on the field are cleared before its text is replaced.
                CoreAnimationExtensions.RemoveAllAnimations(ExpiryDateTextField.Layer);

                _datePicker.SetDate(date, false);

                ExpiryDateTextField.Text = OrderExpirationTypeOption?.OrderExpiryDateTransactionOption?.ExpiryDateTransactionOptionDescription ?? ExpiryDateTextField.Text;

                _expiryDateTimeUtc = value;

                ExpiryDateTextField.HideCursor();

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Selected is true only when the bound expiry type equals this button's own
        /// OrderApplicability, so the two buttons, holding different values, are never selected
        /// together.
        /// </summary>
        private void BindSegmentedButton(UIButton button, OrderApplicability orderApplicability, MvxFluentBindingDescriptionSet<OrderExpirationTransactionOptionTableViewCell, OrderExpirationTypeOption> set)
        {
            set.Bind(button)
               .For(segmentButton => segmentButton.Selected)
               .ToExpression(orderExpirationTypeOption => orderApplicability == orderExpirationTypeOption.OrderExpiryDateTransactionOption.ExpiryType);
        }

        /// <summary>
        /// For UntilCancelled, SeparatorLine is hidden, SeparatorLineCollapsed is shown, the
        /// UntilCancelled border is active and the UntilTime border inactive. Any other value, such
        /// as UntilTimeSpecified, gives the reverse, with SeparatorLine shown in the inactive
        /// color.
        /// </summary>
        private void UpdateButtonsBorder(OrderApplicability orderApplicability)
        {
            var isUntilCancelled = orderApplicability == OrderApplicability.UntilCancelled;

            SeparatorLine.Hidden = isUntilCancelled;
            SeparatorLine.BackgroundColor = isUntilCancelled
                ? ActiveScheme.BackgroundColor
                : InactiveScheme.BackgroundColor;

            SeparatorLineCollapsed.Hidden = !isUntilCancelled;

            UntilCancelledButton.Layer.BorderColor = isUntilCancelled
                ? ActiveScheme.BackgroundColor.CGColor
                : InactiveScheme.BackgroundColor.CGColor;

            UntilTimeButton.Layer.BorderColor = isUntilCancelled
                ? InactiveScheme.BackgroundColor.CGColor
                : ActiveScheme.BackgroundColor.CGColor;
        }
    }
}
