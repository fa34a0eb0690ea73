using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FluentValidation;
using FluentValidation.Internal;
using FluentValidation.Results;
using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.Validators.Base
{
    /// <summary>
    /// A validator whose rules carry an error id: the id is each failure's error code, and the failure's text is the
    /// rule's own message, else its display name, else the id's localized text.
    /// </summary>
    public abstract class ValidatorBase<T> : AbstractValidator<T>
    {
        private readonly List<Action> _pendingErrorCodes = new List<Action>();

        /// <summary>
        /// A rule for the property with the given error id; a rule on the whole instance (p => p) is named by its id.
        /// </summary>
        protected IRuleBuilderInitial<T, TProperty> RuleFor<TProperty>(Expression<Func<T, TProperty>> expression, string errorId)
        {
            return RuleFor(expression).Configure(rule =>
            {
                if (expression.Body is ParameterExpression)
                    rule.PropertyName = errorId;
                rule.MessageBuilder = context => HasOwnMessage(context.Component)
                    ? context.GetDefaultMessage()
                    : context.DisplayName;
                rule.SetDisplayName(_ => LocalizationProviderLocator.LocalizationProvider?[errorId] ?? errorId);
                _pendingErrorCodes.Add(() =>
                {
                    foreach (var component in rule.Components.OfType<IRuleComponent<T, TProperty>>().Where(component => component.ErrorCode == null))
                        component.ErrorCode = errorId;
                });
            });
        }

        /// <summary>
        /// The ids go onto the rules' checks before the first validation, once every check is added.
        /// </summary>
        protected override bool PreValidate(ValidationContext<T> context, ValidationResult result)
        {
            lock (_pendingErrorCodes)
            {
                _pendingErrorCodes.ForEach(setErrorCode => setErrorCode());
                _pendingErrorCodes.Clear();
            }

            return base.PreValidate(context, result);
        }

        private static bool HasOwnMessage(IRuleComponent component) =>
            component.GetUnformattedErrorMessage() != component.Validator.GetDefaultMessageTemplate(component.ErrorCode);
    }
}
