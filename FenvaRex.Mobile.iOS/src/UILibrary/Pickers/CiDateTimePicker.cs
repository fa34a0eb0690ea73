/*
 * Date picker control that wraps a UIDatePicker in the shared picker base. Setting SelectedItem
 * moves the wheel and writes a short-date string into the base's display field. Wheel changes are
 * raised again as PickerValueChanged, with this control as the sender.
 */
using FenvaRex.Mobile.iOS.Extensions;
using Foundation;
using System;
using System.Drawing;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.Pickers
{
    [Register(nameof(CiDateTimePicker))]
    public class CiDateTimePicker : CiPickerBase<UIDatePicker>
    {
        public event EventHandler PickerValueChanged;

        NSDate _selectedItem;
        /// <summary>
        /// Write-only. A null value leaves the wheel where it is and sets the displayed text to an
        /// empty string.
        /// </summary>
        public NSDate SelectedItem
        {
            set
            {
                _selectedItem = value;

                if (_selectedItem != null)
                {
                    PickerView.SetDate(_selectedItem, false);
                }
                
                SelectedItemDisplayValue = _selectedItem?.ToDateTime().ToShortDateString() ?? string.Empty;
            }
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();

            // Runs on each window attach, after the base has built a fresh PickerView, so the
            // handler is added to the current wheel.
            PickerView.ValueChanged += DatePickerOnValueChanged;
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();

            PickerView.ValueChanged -= DatePickerOnValueChanged;
        }

        #region Constructors

        public CiDateTimePicker(RectangleF bounds) : base(bounds)
        {
        }

        public CiDateTimePicker(IntPtr handle) : base(handle)
        {
        }

        public CiDateTimePicker() : base()
        {
        }

        #endregion Constructors

        private void DatePickerOnValueChanged(object sender, EventArgs e)
        {
            PickerValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
