/*
 * Backs a text-input showcase screen. Most inputs are write-only properties that put the bound
 * value straight into a private field. They raise no change notification, and the value cannot be
 * read back through the property. The remaining members are getter-only, so the screen can only
 * read them. Price, profit/loss and points each keep their own value and selection flag, stored
 * independently of one another.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Libs.Miscellaneous;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("TextInputs")]
    public class UILibraryTextInputViewModel : ViewModelBase
    {
        /// <summary>
        /// Nullable decimals let a numeric input hold no value at all, as distinct from zero.
        /// </summary>
        private decimal? _priceValue;
        private decimal? _pointsValue;
        private decimal? _pnl;

        private string _fisrtText;
        private string _secondText;
        private string _thirdText;
        private string _passwordText;
        private decimal? _textEnable;
        private decimal? _newDecimalValue;
        private decimal? _negativeDecimalValue;
        private string _error;
        private bool _isPriceSelected;
        private bool _isPointsSelected;
        private bool _isProfitLossSelected;

        /// <summary>
        /// Each setter assigns its field directly and bypasses any property-changed raising from
        /// the base class. Bound views are therefore not notified when these values change.
        /// </summary>
        public string FirstText { set => _fisrtText = value; }
        public string SecondText { set => _secondText = value; }
        public string ThirdText { set => _thirdText = value; }
        public string PasswordText { set => _passwordText = value; }
        public string PasswordTextError { get; }
        public string SecondTextError { get; }
        /// <summary>
        /// DecimalValue writes into _textEnable, not into a field named after the property.
        /// </summary>
        public decimal? DecimalValue { set => _textEnable = value; }
        public decimal? NewDecimalValue { set => _newDecimalValue = value; }
        public decimal? NegativeDecimalValue { set => _negativeDecimalValue = value; }
        public bool IsDecimalValueWrong { get; }
        public string DecimalValueError { get; }
        public int MaxDecimalPlaces { get; }
        /// <summary>
        /// Price, profit/loss and points inputs store into _priceValue, _pnl and _pointsValue
        /// respectively.
        /// </summary>
        public decimal? PriceValue { set => _priceValue = value; }
        public decimal? ProfitLossValue { set => _pnl = value; }
        public decimal? PointsValue { set => _pointsValue = value; }
        public string Error { set => _error = value; }
        /// <summary>
        /// Nothing here keeps the three selection flags exclusive, so any combination of them can
        /// be true at once.
        /// </summary>
        public bool IsPriceSelected { set => _isPriceSelected = value; }
        public bool IsPointsSelected { set => _isPointsSelected = value; }
        public bool IsProfitLossSelected { set => _isProfitLossSelected = value; }
        public string CurrencySymbol { get; }

        private void UpdateValues()
        {
        }

        public UILibraryTextInputViewModel()
        {
        }
    }
}
