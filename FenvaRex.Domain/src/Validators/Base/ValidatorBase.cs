/*
 * Base for FluentValidation validators that holds a caller-supplied map of error messages keyed by
 * property name, which subclasses read for their rules.
 */
using System.Collections.Generic;
using FluentValidation;

namespace FenvaRex.Domain.Validators.Base
{
    public abstract class ValidatorBase<T> : AbstractValidator<T>
    {
        private readonly Dictionary<string, string> _errorMessages;

        protected ValidatorBase(Dictionary<string, string> errorMessages)
        {
            _errorMessages = errorMessages;
        }

        protected Dictionary<string, string> ErrorMessages => _errorMessages;
    }
}
