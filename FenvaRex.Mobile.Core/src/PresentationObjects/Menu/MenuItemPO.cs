/*
 * A bindable menu row. Each property setter ignores values equal to the current one (ordinal
 * comparison for strings, Equals for other types) and raises PropertyChanged only for real
 * changes. CurrentValue can come from two places, a stored string or a supplied function. Because
 * of this, the getter, the CurrentValueFunc setter and RefreshCurrentValue work together so that
 * bindings keep showing the right text.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu
{
    public class MenuItemPO : POBase, IMenuItemPO
    {
        private string? _currentValue;
        private string? _text;
        private string? _mainIconPath;
        private bool _leftIconUseOriginal;
        /// <summary>
        /// Rows show the "Arrow_Right" icon unless a caller sets a different path or null.
        /// </summary>
        private string? _rightIconPath = "Arrow_Right";
        private bool _isBold;
        private IMvxAsyncCommand? _actionCommand;
        private Func<string>? _currentValueFunc;
        private IBadgePO? _badgePO;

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

        public string? CurrentValue
        {
            // A stored value always wins over the function. Setting CurrentValue back to null
            // makes the getter call CurrentValueFunc again. If both are null, the result is null.
            get => _currentValue ?? CurrentValueFunc?.Invoke();
            set
            {
                if (string.Equals(_currentValue, value, StringComparison.Ordinal)) return;

                _currentValue = value;
                RaisePropertyChanged(() => CurrentValue);
            }
        }

        public string? MainIconPath
        {
            get => _mainIconPath;
            set
            {
                if (string.Equals(_mainIconPath, value, StringComparison.Ordinal)) return;

                _mainIconPath = value;
                RaisePropertyChanged(() => MainIconPath);
            }
        }

        public bool LeftIconUseOriginal
        {
            get => _leftIconUseOriginal;
            set
            {
                if (_leftIconUseOriginal == value) return;

                _leftIconUseOriginal = value;
                RaisePropertyChanged(() => LeftIconUseOriginal);
            }
        }
        
        public string? RightIconPath
        {
            get => _rightIconPath;
            set
            {
                if (string.Equals(_rightIconPath, value, StringComparison.Ordinal)) return;

                _rightIconPath = value;
                RaisePropertyChanged(() => RightIconPath);
            }
        }

        public bool IsBold
        {
            get => _isBold;
            set
            {
                if (_isBold == value) return;

                _isBold = value;
                RaisePropertyChanged(() => IsBold);
            }
        }

        public IMvxAsyncCommand? ActionCommand
        {
            get => _actionCommand;
            set
            {
                if (Equals(_actionCommand, value)) return;

                _actionCommand = value;
                RaisePropertyChanged(() => ActionCommand);
            }
        }

        public Func<string>? CurrentValueFunc
        {
            get => _currentValueFunc;
            set
            {
                if (Equals(_currentValueFunc, value)) return;

                _currentValueFunc = value;
                // CurrentValue is raised as well, because its getter may now return the new
                // function's result.
                RaisePropertyChanged(() => CurrentValue);
                RaisePropertyChanged(() => CurrentValueFunc);
            }
        }

        /// <summary>
        /// Tells the entry apart whatever its localized text.
        /// </summary>
        public string? Tag { get; set; }

        public IBadgePO? BadgePO
        {
            get => _badgePO;
            set
            {
                if (Equals(_badgePO, value)) return;

                _badgePO = value;
                RaisePropertyChanged(() => BadgePO);
            }
        }

        /// <summary>
        /// Changes inside CurrentValueFunc's source are not observed. Call this method so that
        /// bindings read CurrentValue again and pick up the function's latest result.
        /// </summary>
        public void RefreshCurrentValue()
        {
            RaisePropertyChanged(nameof(CurrentValue));
        }
    }
}
