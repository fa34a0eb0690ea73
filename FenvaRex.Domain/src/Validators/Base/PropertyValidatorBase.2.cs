using FluentValidation;
using FluentValidation.Validators;
#nullable enable

namespace FenvaRex.Domain.Validators.Base
{
    public abstract class PropertyValidatorBase<T, TProperty> : PropertyValidator<T, TProperty>
    {
        /// <summary>
        /// Must match the placeholder in ErrorMessageFormat or messages render unfilled.
        /// </summary>
        protected const string ErrorTag = "ErrorMessage";
        protected const string ErrorMessageFormat = "{ErrorMessage}";

        protected void SetMessage(string errorMessage, ValidationContext<T> context)
        {
            // Null becomes empty so the placeholder is always replaced.
            context.MessageFormatter.AppendArgument(ErrorTag, errorMessage ?? string.Empty);
        }

        //we are overriding because in super implementation i have found default "the value you entered for {PropertyName} is not right", but it's not required to show
        //in our cases. Other way would be to declare all translations as: "{ErrorMessage}"
        protected override string GetDefaultMessageTemplate(string errorCode) => ErrorMessageFormat;
    }
}
