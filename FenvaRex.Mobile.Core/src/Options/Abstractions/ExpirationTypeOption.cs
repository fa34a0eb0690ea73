/*
 * Keeps an option's expiry type and, for the one type that carries a date, a UTC expiry date, and
 * revalidates whenever either changes. Setting ExpiryType refreshes footer note visibility and
 * dirty state, then clears or fills in the date through UpdateExpiryDateTime. Setting the date
 * runs ScheduleValidation, which validates at once and arms a one-shot timer that validates again
 * when the date passes. IsDirty compares both values with the starting pair that SetInitialExpiry
 * records, and Dispose releases any pending timer.
 */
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
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Domain.Models;
using FluentValidation;
using SOLRIRO.Shared.Abstractions.Timers;

namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    public abstract class ExpirationTypeOption<TExpiryType> : TransactionOption, IExpirationProperties<TExpiryType> 
        where TExpiryType : struct,IComparable, IConvertible, IFormattable

    {
        /// <summary>
        /// Upper bound on a single timer wait; a longer wait until the expiry date is split into
        /// steps of at most this length.
        /// </summary>
        private static readonly TimeSpan MaxTimerInterval = TimeSpan.FromMilliseconds(TimeScalingUtils.MaxTimerIntervalInMilliseconds);
        /// <summary>
        /// Keys decide which expiry types show the footer note; only the first value the dictionary
        /// enumerates becomes the FooterNote text.
        /// </summary>
        private readonly Dictionary<TExpiryType, string> _footerNoteKeys;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private int? _maximumDaysToExpiry;
        private DateTime? _expiryDateTimeUtc;
        private TExpiryType _expiryType;
        /// <summary>
        /// The pending one-shot timer for the next check, or null; ScheduleValidation replaces it
        /// and DisposeTimer releases it.
        /// </summary>
        private ITimerWrapper _timer;
        private readonly TExpiryType _expiryTypeWithDate;

        /// <summary>
        /// The segments name the expiry types offered; the one with a date is the type that carries
        /// an expiry date; the footer note keys name the types that show a note.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ExpirationTypeOption(string titleKey, Dictionary<TExpiryType, string> segments, TExpiryType expiryTypeWithDate,
            FluentValidation.IValidator validator, ITimerWrapperFactory timerWrapperFactory,
            Dictionary<TExpiryType, string> footerNoteKeys = null, int? maximumDaysToExpiry = null) : base(titleKey)
        {
            _segments = segments;
            Segments = segments;
            _expiryTypeWithDate = expiryTypeWithDate;
            _validator = validator;
            _timerWrapperFactory = timerWrapperFactory;
            _footerNoteKeys = footerNoteKeys ?? new Dictionary<TExpiryType, string>();
            _maximumDaysToExpiry = maximumDaysToExpiry;
            // Fixed at construction as today's UTC midnight plus the given days, so 30 gives
            // midnight thirty days ahead; null means no upper bound, and the value does not move
            // as time passes.
            MaximumDate = maximumDaysToExpiry.HasValue ? DateTime.UtcNow.Date.AddDays(maximumDaysToExpiry.Value) : null;
            // With no footer note keys, or with no LocalizationProvider, FooterNote is null.
            FooterNote = _footerNoteKeys.Values.Select(key => LocalizationProvider?[key]).FirstOrDefault();
            // The command goes through the ExpiryType setter, so choosing the type already
            // selected does nothing.
            SwitchExpiryTypeCommand = new MvxCommand<TExpiryType>(type => ExpiryType = type);
            // DefaultExpiryType is read while this base constructor runs, before any subclass
            // constructor body, so its override can rely only on state that exists by then. The
            // field is written directly, so UpdateExpiryDateTime does not run and the date starts
            // as null.
            _expiryType = DefaultExpiryType;
            // This type and a null date are the baseline IsDirty compares with until
            // SetInitialExpiry replaces them.
            _initialExpiryType = _expiryType;
            // Sets footer note visibility for the starting type and raises the dirty and
            // option-changed notifications.
            SwitchExpiryType(_expiryType);
        }
        public DateTime? MaximumDate { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public IMvxCommand<TExpiryType> SwitchExpiryTypeCommand { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public DateTime? ExpiryDateTimeUtc
        {
            get => _expiryDateTimeUtc;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // An equal value returns early, so assigning the same date again neither notifies
                // nor restarts validation or the timer.
                if(_expiryDateTimeUtc == value)
                    return;
                _expiryDateTimeUtc = value;
                OnPropertyChanged();
                // Validates the new date and re-arms the timer for it; a null date is only
                // validated.
                ScheduleValidation(value);
            }
        }

        public TExpiryType ExpiryType
        {
            get => _expiryType;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(_expiryType.Equals(value))
                    return;

                // The field is set before the two calls below because UpdateExpiryDateTime reads
                // ExpiryType to decide whether a date is kept.
                _expiryType = value;
				OnPropertyChanged();
                SwitchExpiryType(value);
                // Leaving the dated type clears the date, and entering it fills one in. Either
                // change goes through the ExpiryDateTimeUtc setter and so revalidates.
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

        /// <summary>
        /// The expiry type chosen, as the subclasses' rules name it.
        /// </summary>
        protected TExpiryType OptionApplicabilityType => ExpiryType;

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

        /// <summary>
        /// Error's setter notifies only Error, so Validate raises this property's change itself.
        /// </summary>
        public virtual bool ErrorVisible { [MethodImpl(MethodImplOptions.NoInlining)]get => !string.IsNullOrEmpty(Error); }

        /// <summary>
        /// True when either value differs from its baseline; two null dates compare equal.
        /// </summary>
        public virtual bool IsDirty { [MethodImpl(MethodImplOptions.NoInlining)]get => !ExpiryType.Equals(InitialExpiryType) || ExpiryDateTimeUtc != InitialExpiryDateTimeUtc; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual  void UpdateExpiryDateTime()
        {
            // Only the type with a date keeps one: the date already picked, else the starting date
            // while it lies ahead, else the next day (at most the maximum date).
            if (!ExpiryType.Equals(_expiryTypeWithDate))
            {
                // Assigning null through the property stops any pending timer and revalidates.
                ExpiryDateTimeUtc = null;
                return;
            }

            var nextDay = DateTime.UtcNow.Date.AddDays(1);
            // Example: with maximumDaysToExpiry 0, MaximumDate is today's midnight, which is
            // earlier than nextDay, so it is chosen; with 5 it lies after nextDay, so nextDay is
            // used. A null starting date compares false with UtcNow and falls through. When the
            // current date is kept, the setter sees an equal value and does nothing.
            ExpiryDateTimeUtc = ExpiryDateTimeUtc
                ?? (InitialExpiryDateTimeUtc > DateTime.UtcNow ? InitialExpiryDateTimeUtc : null)
                ?? (MaximumDate.HasValue && MaximumDate.Value < nextDay ? MaximumDate : nextDay);
        }

        /// <summary>
        /// Sets the starting type and expiry without raising a change; IsDirty compares with them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetInitialExpiry(TExpiryType expiryType, DateTime? expiryDateTimeUtc)
        {
            InitialExpiryType = expiryType;
            InitialExpiryDateTimeUtc = expiryDateTimeUtc;
            // Fields are written instead of properties, so no change event, early-return check or
            // UpdateExpiryDateTime runs; the given date is taken as it is.
            _expiryType = expiryType;
            _expiryDateTimeUtc = expiryDateTimeUtc;
            // Footer visibility, dirty state and the option-changed notification still follow the
            // new type.
            SwitchExpiryType(expiryType);
            // Checks the starting values at once and arms the timer, so they are checked again
            // when the date passes.
            ScheduleValidation(expiryDateTimeUtc);
        }

        /// <summary>
        /// Validates the current type and expiry; the first message goes to Error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Validate()
        {
            // The context wraps this option so the validator reads its current properties. With no
            // validator the result is null, Error becomes null, and the method reports valid.
            var result = Validator?.Validate(new ValidationContext<object>(this));
            // Only the first failure message is kept; a passing result sets Error to null.
            Error = result?.Errors.FirstOrDefault()?.ErrorMessage;
            OnPropertyChanged(nameof(ErrorVisible));
            return result?.IsValid ?? true;
        }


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
            // Goes through the setter. If the type is already the default, nothing changes and a
            // picked date stays; otherwise the date is cleared or filled in for the default type.
            ExpiryType = DefaultExpiryType;
            Error = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Only the timer is released; a later date change through ScheduleValidation creates a
            // new one.
            DisposeTimer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScheduleValidation(DateTime? expiryDateTimeUtc)
        {
            // The date is checked now (a corrected date, or none, clears the error) and again when it
            // passes; a long wait goes in steps of at most MaxTimerInterval.
            DisposeTimer();
            // The previous timer was released first, so only the newest date has a pending check.
            // Dirty state and the option-changed notification are raised before validating.
            OnPropertyChanged(nameof(IsDirty));
            TriggerOptionChanged(nameof(ExpiryDateTimeUtc));
            Validate();
            // With no date, or with no timer factory, only the immediate check runs.
            if (expiryDateTimeUtc == null || _timerWrapperFactory == null)
                return;

            var remaining = expiryDateTimeUtc.Value - DateTime.UtcNow;
            // A date that has already passed gets no timer; the check above has covered it.
            if (remaining <= TimeSpan.Zero)
                return;

            // Waits the smaller of the remaining time and MaxTimerInterval. If 2.5 intervals
            // remain, timers fire after one interval, then another, then half of one, and each
            // firing revalidates and reschedules.
            _timer = _timerWrapperFactory.Create((remaining < MaxTimerInterval ? remaining : MaxTimerInterval).TotalMilliseconds);
            // One shot: each firing schedules the next step itself through TimerOnElapsed.
            _timer.AutoReset = false;
            _timer.Elapsed += TimerOnElapsed;
            _timer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            // Reads the current date rather than the one the timer was armed for, so the chain
            // follows later changes.
            ScheduleValidation(ExpiryDateTimeUtc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposeTimer()
        {
            if (_timer == null)
                return;

            // Unhooked before stopping and disposing, so this option no longer handles its firing.
            _timer.Elapsed -= TimerOnElapsed;
            _timer.Stop();
            _timer.Dispose();
            _timer = null;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwitchExpiryType(TExpiryType orderApplicability)
        {
            // Visibility depends only on whether the type is a key of the footer note keys.
            IsFooterNoteVisible = _footerNoteKeys.ContainsKey(orderApplicability);
            OnPropertyChanged(nameof(IsDirty));
            TriggerOptionChanged(nameof(ExpiryType));
        }
    }
}
