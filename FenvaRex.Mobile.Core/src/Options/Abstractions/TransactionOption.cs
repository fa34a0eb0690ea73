/*
 * Base for options shown on a transaction ticket. It resolves a localized title and subtitle from
 * keys, tracks whether its data is visible, and lets subclasses announce changes through
 * OptionChanged. A subclass calls TriggerOptionChanged after updating a value, and listeners
 * receive the changed member's name together with the current validation flag.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    public abstract class TransactionOption : POBase, ITransactionOption
    {
        private readonly string _titleKey;
        private readonly string _subtitleKey;
        /// <summary>
        /// Backs the OptionChanged event through explicit add and remove accessors; it stays null
        /// until a handler is added.
        /// </summary>
        private EventHandler<OptionChangedEventArgs> _optionChanged;
        private bool _shouldValidate;
        private bool _isDataVisible = true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TransactionOption(string titleKey, string subtitleKey = null)
        {
            _titleKey    = titleKey;
            _subtitleKey = subtitleKey;
        }

        public event EventHandler<OptionChangedEventArgs> OptionChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)] add => _optionChanged += value;
            [MethodImpl(MethodImplOptions.NoInlining)] remove => _optionChanged -= value;
        }

        /// <summary>
        /// Looked up through LocalizationProvider on every read, so the result is never cached.
        /// </summary>
        public string Title { [MethodImpl(MethodImplOptions.NoInlining)] get => LocalizationProvider[_titleKey]; }

        /// <summary>
        /// Returns null without any lookup when no subtitle key was given.
        /// </summary>
        public string SubTitle { [MethodImpl(MethodImplOptions.NoInlining)] get => _subtitleKey == null ? null : LocalizationProvider[_subtitleKey]; }
        /// <summary>
        /// Write-only; its value is read each time TriggerOptionChanged builds its event arguments,
        /// so setting it affects only later raises.
        /// </summary>
        protected bool ShouldValidate { [MethodImpl(MethodImplOptions.NoInlining)] set => _shouldValidate = value; }

        /// <summary>
        /// Does nothing in this class; subclasses can override it to reset their own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ClearValues() { }

        /// <summary>
        /// Whether the option's values are shown; the ticket hides them while it is collapsed.
        /// </summary>
        public bool IsDataVisible { get => _isDataVisible; set => SetProperty(ref _isDataVisible, value); }

        /// <summary>
        /// Raises the change of the calling property (or the one named) to the bindings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) => RaisePropertyChanged(propertyName);

        /// <summary>
        /// The option name defaults to the calling member, so a call from the IsSelected setter
        /// reports "IsSelected"; when no handlers are attached, the null-conditional skips the
        /// raise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void TriggerOptionChanged([System.Runtime.CompilerServices.CallerMemberName] string option = null) =>
            _optionChanged?.Invoke(this, new OptionChangedEventArgs(option, _shouldValidate));
    }
}
