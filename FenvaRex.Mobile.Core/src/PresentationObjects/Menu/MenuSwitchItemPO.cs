/*
 * A bindable switch row that holds a toggle state, a change command and display strings.
 * SwitchOnChangedCommand, IsOn, Text, Description and IsSecondaryOption skip values equal to the
 * current one (ordinal comparison for strings) and raise PropertyChanged only when the value
 * really changes. ViewModelName, Header and Value are plain auto-properties. Changes to them after
 * binding are not pushed to the view.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu
{
    public class MenuSwitchItemPO : POBase, IMenuSwitchItemPO
    {
        private IMvxCommand<bool>? _switchOnChangedCommand;
        private bool _isOn;
        private string? _text;
        private string? _description;
        private bool _isSecondaryOption;

        public IMvxCommand<bool>? SwitchOnChangedCommand
        {
            get => _switchOnChangedCommand;
            set
            {
                // Equals compares command instances, so assigning the same command again raises
                // nothing.
                if (Equals(_switchOnChangedCommand, value)) return;
                _switchOnChangedCommand = value;
                RaisePropertyChanged(() => SwitchOnChangedCommand);
            }
        }

        public bool IsOn
        {
            get => _isOn;
            set
            {
                // Setting IsOn to its current value raises nothing.
                if (_isOn == value) return;
                _isOn = value;
                RaisePropertyChanged(() => IsOn);
            }
        }

        public string? Text
        {
            get => _text;
            set
            {
                if (string.Equals(_text, value, StringComparison.Ordinal)) return;
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        public string? Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// A flag with change notification. Its meaning for layout is left to whatever view binds
        /// to it.
        /// </summary>
        public bool IsSecondaryOption
        {
            get => _isSecondaryOption;
            set
            {
                if (_isSecondaryOption == value) return;

                _isSecondaryOption = value;
                RaisePropertyChanged(() => IsSecondaryOption);
            }
        }

        /// <summary>
        /// The screen the row belongs to.
        /// </summary>
        public string? ViewModelName { get; set; }

        /// <summary>
        /// A caption shown before the row's value.
        /// </summary>
        public string? Header { get; set; }

        /// <summary>
        /// The current value the row shows (e.g. the language in use).
        /// </summary>
        public string? Value { get; set; }
    }
}
