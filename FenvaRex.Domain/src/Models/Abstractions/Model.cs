/*
 * Abstract base for domain models. A derived class supplies a validator through the protected
 * constructor, and the base keeps it in a private read-only field next to read-only
 * ValidationResult and IsValid properties.
 */
namespace FenvaRex.Domain.Models.Abstractions
{
    using FenvaRex.Domain.Models.Interfaces;
    using FluentValidation;
    using FluentValidation.Results;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base Model 
    /// </summary>
    public abstract class Model : IModel
    {
        private readonly IValidator _validator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Model(IValidator validator)
        {
            _validator = validator;
        }

        public ValidationResult ValidationResult { get; }

        public bool IsValid { get; }
    }
}
