/*
 * A generic base view, loaded from a nib, for choosing an expiry. A segmented control picks the
 * expiry type and a date picker picks a date. Labels show a title, a date error and an optional
 * footer note, all bound to an IExpirationTypeOption of the same enum type. Initialize sets up the
 * views, styles them, applies the bindings and then sets the title text. Subclasses override
 * ApplyBindings, InitializeViews and the two IsBottomLine properties, which ExpiryFooterNote reads
 * each time it is set.
 */
namespace FenvaRex.Mobile.iOS.Controls.Transactions
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Mobile.Core.Options.Interfaces;
    using FenvaRex.Mobile.iOS.Extensions;
    using FenvaRex.Mobile.iOS.UILibrary;
    using FenvaRex.Mobile.iOS.UILibrary.Pickers;
    using Foundation;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Platforms.Ios.Binding.Views;
    using System;
    using UIKit;

    [System.ComponentModel.DesignTimeVisible(true)]
    public abstract class ExpiryOptionsViewBase<TExpiryType> : MvxView where TExpiryType : struct, IComparable, IConvertible, IFormattable
    {
        private bool _expiryFooterNote;
        private TExpiryType _expiryType;

        #region Outlets
#pragma warning disable 0169, 0414
        [Outlet]
        private UIView BottomLine { get; set; }
        [Outlet]
        private NSLayoutConstraint BottomLineHeightConstraint { get; set; }
        [Outlet]
        private NSLayoutConstraint BottomLineToSegmentsConstraint { get; set; }
        [Outlet]
        protected CiLabel ExpiryDateErrorLabel { get; set; }
        [Outlet]
        protected CiDateTimePicker ExpiryDatePicker { get; set; }
        [Outlet]
        protected CiLabel ExpiryFooterNoteLabel { get; set; }
        [Outlet]
        private CiSegmentedControlView ExpiryOptionsSegmentedControl { get; set; }
        [Outlet]
        private CiLabel TitleLabel { get; set; }
        [Outlet]
        private UIView TopLine { get; set; }
#pragma warning restore 0169, 0414
        #endregion

        protected ExpiryOptionsViewBase(IntPtr handle) : base(handle)
        {
        }

        public bool ExpiryFooterNote
        {
            get => _expiryFooterNote;
            set
            {
                // The flag is stored first because both update methods read it back through the
                // overridden IsBottomLine properties. In this base class both properties return
                // false, so setting either value turns both constraints off.
                _expiryFooterNote = value;

                UpdateBottomLineToSegmentsConstraint();
                UpdateBottomLineHeightConstraint();
            }
        }

        public TExpiryType ExpiryType
        {
            set
            {
            }
        }

        protected CiDateTimePicker ExpiryDatePickerWrapper => ExpiryDatePicker;
        protected virtual bool IsBottomLineToSegmentsConstraintActive => false;
        protected virtual bool IsBottomLineHeightConstraintActive => false;
        /// <summary>
        /// The as cast makes this null when there is no data context or when the context is not an
        /// option of this enum type.
        /// </summary>
        protected IExpirationTypeOption<TExpiryType> Data => DataContext as IExpirationTypeOption<TExpiryType>;

        /// <summary>
        /// Subclasses call base first and then add to the same set. Bind calls Apply only after
        /// this method returns, so their extra bindings go into the same single Apply.
        /// </summary>
        protected virtual void ApplyBindings(MvxFluentBindingDescriptionSet<ExpiryOptionsViewBase<TExpiryType>, IExpirationTypeOption<TExpiryType>> set)
        {
            set.Bind(ExpiryOptionsSegmentedControl)
                .For(nameof(ExpiryOptionsSegmentedControl.SelectedSegment))
                .To(option => option.SelectedExpirationType)
                .WithConversion<TExpiryType>();

            // OneTime: the type list is read once, and later changes to AllExpirationTypes do not
            // reach the control.
            set.Bind(ExpiryOptionsSegmentedControl)
                .For(nameof(ExpiryOptionsSegmentedControl.ItemsSource))
                .To(option => option.AllExpirationTypes)
                .Mode(MvvmCross.Binding.MvxBindingMode.OneTime);

            set.Bind(ExpiryDatePickerWrapper)
                .For(nameof(ExpiryDatePickerWrapper.CalendarItems))
                .To(option => option.ExpirationDates)
                .Mode(MvvmCross.Binding.MvxBindingMode.OneTime);

            set.Bind(ExpiryDatePickerWrapper)
                .For(nameof(ExpiryDatePickerWrapper.SelectedDateTime))
                .To(option => option.SelectedExpirationDateTime)
                .WithConversion<DateTime?>();

            // OneWay: error text flows from the option to the label and never back.
            set.Bind(ExpiryDateErrorLabel)
               .For(nameof(UILabel.Text))
               .To(option => option.SelectedExpirationDateTimeError)
               .Mode(MvvmCross.Binding.MvxBindingMode.OneWay);
        }

        /// <summary>
        /// Every step here reads outlets, so it has to run after the nib has connected them.
        /// </summary>
        private void Initialize()
        {
            InitializeViews();
            StyleViews();
            Bind();

            AssignOneTimeValues();
        }

        protected virtual void InitializeViews()
        {
            // The picker's extra animation height equals one line of the error label.
            ExpiryDatePicker.AnimationAddedHeight = ExpiryDateErrorLabel.SingleLineHeight;
        }

        private void StyleViews()
        {
            TitleLabel.StyleId = CiLabelStyle.SectionTitleLabelStyle;
            ExpiryDateErrorLabel.StyleId = CiLabelStyle.ModalTitleLabelStyle;
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<ExpiryOptionsViewBase<TExpiryType>, IExpirationTypeOption<TExpiryType>>();
            ApplyBindings(set);
            set.Apply();
        }

        private void UpdateBottomLineToSegmentsConstraint()
        {
            // Activation follows the overridable property, so each subclass decides which
            // constraint governs the bottom line.
            BottomLineToSegmentsConstraint.Active = IsBottomLineToSegmentsConstraintActive;
        }

        private void UpdateBottomLineHeightConstraint()
        {
            BottomLineHeightConstraint.Active = IsBottomLineHeightConstraintActive;
        }

        private void AssignOneTimeValues()
        {
            TitleLabel.Text = Constants.CommonStrings.ExpiryTypeStrings;
        }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
