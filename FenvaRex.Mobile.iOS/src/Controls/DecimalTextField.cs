/*
 * A text field for decimal input that hands formatting to a DecimalFieldFormatterHelper: it adds
 * prefixes when editing begins and formats the text when editing ends. A toolbar above the
 * keyboard offers either a Done button or a +/- button that adds a negative sign. Editing handlers
 * are subscribed while the field is in a window and removed when it leaves. PropertyChanged fires
 * only while IsFocused has been set true. SetUp must run before the public methods, because they
 * use the helper and bar items it creates.
 */
using FenvaRex.Domain.Repositories.Implementations;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.iOS.Settings;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("DecimalTextField")]
    [DesignTimeVisible(true)]
    public partial class DecimalTextField : FloatingLabelTextField, INotifyPropertyChanged
    {
        /// <summary>
        /// This is the point size of the +/- toolbar title.
        /// </summary>
        private const int PlusMinusSignFontSize = 25;
        private readonly INumberFormatInfoRepository _numberFormatInfoRepository;
        private bool _isFocused;
        private int _maxDecimalPlaces;
        private DecimalFieldFormatterHelper _decimalFieldFormatterHelper;
        private UIToolbar _toolbar;
        private UIBarButtonItem _doneBarButtonItem;
        private UIBarButtonItem _plusMinusButtonItem;
        private readonly int _defaultMaxLength = 10;

        public event PropertyChangedEventHandler PropertyChanged;

        public int MaxDecimalPlaces
        {
            set => this._maxDecimalPlaces = value;
        }

        /// <summary>
        /// The property is write-only and acts as the gate that OnPropertyChanged checks.
        /// </summary>
        public bool IsFocused
        {
            set => this._isFocused = value;
        }

        /// <summary>
        /// With 0 decimal places this returns the default of 10; with 2 places it returns 2 + 13 =
        /// 15.
        /// </summary>
        private int MaxLength
        {
            get
            {
                int maxDecimalPlaces = this._maxDecimalPlaces;
                if (maxDecimalPlaces == 0)
                    return _defaultMaxLength;
                return maxDecimalPlaces + 13;
            }
        }

        [Preserve]
        public DecimalTextField(NSCoder coder)
          : base(coder)
        {
            this.SetUp();
            // The repository is read later, in WillMoveToWindow, to get the currency decimal
            // digits.
            this._numberFormatInfoRepository = Mvx.IoCProvider.Resolve<INumberFormatInfoRepository>();
        }

        [Preserve]
        public DecimalTextField(CoreGraphics.CGRect frame)
          : base(frame)
        {
            this.SetUp();
            this._numberFormatInfoRepository = Mvx.IoCProvider.Resolve<INumberFormatInfoRepository>();
        }

        /// <summary>
        /// This constructor skips SetUp, leaving the helper null, and the null check in
        /// WillMoveToWindow then skips the formatter settings.
        /// </summary>
        [Preserve]
        protected internal DecimalTextField(IntPtr handle) : base(handle)
        {
        }

        public void AllowNegativeValues()
        {
            // This relies on SetUp having created the helper.
            this._decimalFieldFormatterHelper.CanTakeNegativeNumbers = true;
        }

        public void EnablePlusMinusButton()
        {
            // Calling this before the field enters a window keeps the +/- toolbar, because
            // WillMoveToWindow builds the Done toolbar only when none exists.
            InitializeToolbar(this._plusMinusButtonItem);
        }

        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);
            if (this._decimalFieldFormatterHelper != null)
            {
                // Decimal places follow the currency digits, reset on every window change, and the
                // keyboard type comes from the helper.
                this._decimalFieldFormatterHelper.MaximumDecimalPlaces = (int)this._numberFormatInfoRepository.CurrencyDecimalDigits;
                this.KeyboardType = this._decimalFieldFormatterHelper.KeyboardType;
            }
            if (window != null)
            {
                // The handlers are attached on entering a window and removed on leaving, so they
                // are not added twice across one attach and detach.
                this.EditingDidEnd += new EventHandler(this.OnEditingDidEnd);
                this.EditingDidBegin += new EventHandler(this.OnEditingDidBegin);
                // The Done toolbar is built only when no toolbar exists yet, so a +/- toolbar
                // enabled earlier is kept.
                if (this._toolbar == null)
                    this.InitializeToolbar();
            }
            else
            {
                // The removal works because new delegates over the same instance method compare
                // equal to the ones that were added.
                this.EditingDidEnd -= new EventHandler(this.OnEditingDidEnd);
                this.EditingDidBegin -= new EventHandler(this.OnEditingDidBegin);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // No notification is raised unless IsFocused was set true.
            if (!this._isFocused)
                return;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetUp()
        {
            this.Layer.CornerRadius = 5f;
            this.Layer.BorderWidth = 1f;
            this.Layer.BorderColor = ViewColorSettings.BorderSeparator.Get().CGColor;
            this.BackgroundColor = ViewColorSettings.UITextInputBackground.Get();
            this.AutocorrectionType = UITextAutocorrectionType.No;
            // Starting at 0 places makes MaxLength the default of 10.
            this.MaxDecimalPlaces = 0;
            this.TextAlignment = UITextAlignment.Left;
            this.RevealPasswordButtonColor = ViewColorSettings.BackgroundLight.Get();
            // Text and title alignment follow the app's layout direction, right for right-to-left
            // and left otherwise.
            this.LayoutDirectionForText = UIApplication.SharedApplication.UserInterfaceLayoutDirection != UIUserInterfaceLayoutDirection.RightToLeft ? UITextAlignment.Left : UITextAlignment.Right;
            this.LayoutDirectionForTitle = UIApplication.SharedApplication.UserInterfaceLayoutDirection != UIUserInterfaceLayoutDirection.RightToLeft ? UITextAlignment.Left : UITextAlignment.Right;
            this.Font = TextStyle.TextInputTextSmall.GetFont();
            // The placeholder is restyled only if one already exists when SetUp runs.
            if (this.Placeholder != null)
                this.AttributedPlaceholder = new NSAttributedString(this.Placeholder, TextStyle.TextInputPlaceholderTextSmall.GetFont(), ViewColorSettings.TextInputPlaceholderText.Get());
            // The +/- item is created for every field, but it appears only after
            // EnablePlusMinusButton is called.
            this._plusMinusButtonItem = new UIBarButtonItem("+/-", UIBarButtonItemStyle.Plain, new EventHandler(this.PlusMinusButtonOnClicked));
            this._plusMinusButtonItem.SetTitleTextAttributes(new UITextAttributes()
            {
                Font = UIFont.SystemFontOfSize(PlusMinusSignFontSize)
            }, UIControlState.Normal);
            this._doneBarButtonItem = new UIBarButtonItem(Resources.GetResourceString(DoneKey), UIBarButtonItemStyle.Done, new EventHandler(this.DoneBarButtonItem_Clicked));
            this.TextColor = ViewColorSettings.TextInputText.Get();
            this.ClearButtonColor = ViewColorSettings.TextInputText.Get();
            this._doneBarButtonItem.TintColor = ViewColorSettings.TextInputText.Get();
            this._decimalFieldFormatterHelper = new DecimalFieldFormatterHelper();
            this.LineHeight = 0.0f;
        }

        private void OnEditingDidEnd(object sender, EventArgs e)
        {
            // The text is formatted first, then IsFocused is announced. EditingEnd runs here only
            // when ItemsCount reports zero.
            this._decimalFieldFormatterHelper.FormatText();
            this.OnPropertyChanged(nameof(IsFocused));
            if (this._toolbar.ItemsCount() != 0)
                return;
            this.EditingEnd();
        }

        private void OnEditingDidBegin(object sender, EventArgs e)
        {
            // When editing begins, the plus-sign prefix is added before the money-sign prefix.
            this._decimalFieldFormatterHelper.AddPlusSignPrefix();
            this._decimalFieldFormatterHelper.AddMoneySignPrefix();
            this.OnPropertyChanged(nameof(IsFocused));
        }

        private void InitializeToolbar(UIBarButtonItem item = null)
        {
            // The toolbar frame is fixed at 320 by 44 points.
            this._toolbar = new UIToolbar(new CoreGraphics.CGRect(0.0f, 0.0f, 320f, 44f))
            {
                TintColor = ViewColorSettings.HighlightText.Get(),
                BackgroundColor = ViewColorSettings.BackgroundLight.Get()
            };
            // With an item, it sits on the left followed by flexible space. Without one, flexible
            // space pushes Done to the right.
            if (item != null)
                this._toolbar.Items = new UIBarButtonItem[2]
                {
          item,
          new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace)
                };
            else
                this._toolbar.Items = new UIBarButtonItem[2]
                {
          new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace),
          this._doneBarButtonItem
                };
            if (this.TextAlignment == UITextAlignment.Right)
            {
                if (item != null)
                    this._toolbar.Items[0] = new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace);
                else
                    this._toolbar.Items[1] = new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace);
            }
            // The toolbar is shown above the keyboard while the field is editing.
            this.InputAccessoryView = this._toolbar;
        }

        private void DoneBarButtonItem_Clicked(object sender, EventArgs e)
        {
            this.AvoidBouncingAnimation();
            // EditingEnd comes before the IsFocused notification, so the keyboard is already
            // dismissed when listeners are told.
            this.EditingEnd();
            this.OnPropertyChanged(nameof(IsFocused));
        }

        private void AvoidBouncingAnimation()
        {
            this.SetSelected();
        }

        private void PlusMinusButtonOnClicked(object sender, EventArgs e)
        {
            this._decimalFieldFormatterHelper.AddNegativeSign();
            // The notification uses the name "NegativeSigned", which is not a property of this
            // class.
            this.OnPropertyChanged("NegativeSigned");
        }

        private void EditingEnd()
        {
            this.ResignFirstResponder();
            // With no argument, InitializeToolbar always builds the Done layout, so a +/- toolbar
            // is replaced once editing ends through EditingEnd.
            this.InitializeToolbar();
        }
    }
}
