using System;
using FluentValidation;

namespace FenvaRex.Mobile.Shared.Infrastructure.Validation
{
    /// <summary>
    /// A rule's message made when it fails, from a function that needs no instance.
    /// </summary>
    public static class ValidationMessageExtensions
    {
        public static IRuleBuilderOptions<T, TProperty> WithMessage<T, TProperty>(this IRuleBuilderOptions<T, TProperty> ruleBuilder, Func<string> message) =>
            ruleBuilder.WithMessage(_ => message());
    }
}
