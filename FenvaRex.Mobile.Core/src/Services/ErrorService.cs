using System.Collections.Generic;
using System.Linq;
using FluentValidation.Results;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The error a transaction screen shows under one of its values.
    /// </summary>
    public static class ErrorService
    {
        /// <summary>
        /// The error of the price the order starts at.
        /// </summary>
        public static string TransactionStartPriceError(IList<ValidationFailure> errors) =>
            errors.FirstOrDefault(e => e.PropertyName == "OrderPrice")?.ErrorMessage;
    }
}
