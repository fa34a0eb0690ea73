/*
 * Names the two kinds of quantity validation error: an invalid value or insufficient funds.
 */
using FluentValidation.Results;
using FenvaRex.Mobile.Core.Common;

using FenvaRex.Mobile.Core.Enums.TradeV2;

namespace FenvaRex.Mobile.Core.Validators
{
    public enum QuantityErrorType
    {
        InvalidValue,
        InsufficientFunds
    }
}
