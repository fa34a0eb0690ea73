using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Timers;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Options.Interfaces;
using MvvmCross.Commands;
using FenvaRex.Domain.Adapter.Builders;
using System.Collections.Generic;
using System.Timers;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Application.Localization.Service;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Domain.Models;

namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    /// <summary>
    /// Base for an option with an expiry type and an expiry time in UTC. The expiry date is
    /// validated on a schedule through a timer wrapper.
    /// </summary>
    public abstract class ExpirationTypeOption<TExpiryType> : TransactionOption, IExpirationProperties<TExpiryType> 
        where TExpiryType : struct,IComparable, IConvertible, IFormattable

    {
        /// <summary>
        /// Upper bound for one timer interval, taken from TimeScalingUtils.
        /// </summary>
        private static readonly TimeSpan MaxTimerInterval = TimeSpan.FromMilliseconds(TimeScalingUtils.MaxTimerIntervalInMilliseconds);
        private readonly Dictionary<TExpiryType, string> _footerNoteKeys;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private int? _maximumDaysToExpiry;
        private DateTime? _expiryDateTimeUtc;
        private TExpiryType _expiryType;
        private ITimerWrapper _timer;
        public DateTime? MaximumDate { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public IMvxCommand<TExpiryType> SwitchExpiryTypeCommand { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public DateTime? ExpiryDateTimeUtc
        {
            get => _expiryDateTimeUtc;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // Unchanged values return early, so validation is scheduled again only when the
                // expiry time actually changes.
                if(_expiryDateTimeUtc == value)
                    return;
                _expiryDateTimeUtc = value;
                OnPropertyChanged();
                // Each new expiry time, null included, schedules a fresh validation.
                ScheduleValidation(value);
            }
        }

        public TExpiryType ExpiryType
        {
            get => _expiryType;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // Compared with Equals because TExpiryType is a generic struct and == is not
                // available for it.
                if(_expiryType.Equals(value))
                    return;

                _expiryType = value;
				OnPropertyChanged();
                // The type is switched first and the expiry time is updated after it, so
                // UpdateExpiryDateTime sees the new type.
                SwitchExpiryType(value);
                UpdateExpiryDateTime();
            }
        }

        public virtual bool IsFooterNoteVisible
        {
            get => _isFooterNoteVisible;
            [MethodImpl(MethodImplOptions.NoInlining)]protected set
            {
                if(_isFooterNoteVisible == value)
                    return;

                _isFooterNoteVisible = value;
                OnPropertyChanged();
            }
        }

        protected abstract TExpiryType DefaultExpiryType { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public Dictionary<TExpiryType, string> Segments { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public string FooterNote { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        private bool _isFooterNoteVisible;
        private readonly Dictionary<TExpiryType, string> _segments;
        private string _error;
        private FluentValidation.IValidator _validator;
        private DateTime? _initialExpiryDateTimeUtc;
        private TExpiryType _initialExpiryType;

        


        public virtual string Error
        {
            get => _error;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(_error == value)
                    return;

                _error = value;
                OnPropertyChanged();
            }
        }

        public virtual bool ErrorVisible { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public virtual bool IsDirty { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Each subclass works out ExpiryDateTimeUtc for the current ExpiryType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract  void UpdateExpiryDateTime();


        protected FluentValidation.IValidator Validator
        {
            get => _validator;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                _validator = value;
            }
        }

        protected DateTime? InitialExpiryDateTimeUtc
        {
            get => _initialExpiryDateTimeUtc;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                _initialExpiryDateTimeUtc = value;
            }
        }

        protected TExpiryType InitialExpiryType
        {
            get => _initialExpiryType;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                _initialExpiryType = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ClearValues()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScheduleValidation(DateTime? expiryDateTimeUtc)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TimerOnElapsed(object sender, ElapsedEventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposeTimer()
        {

        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwitchExpiryType(TExpiryType orderApplicability)
        {

        }
    }
}
