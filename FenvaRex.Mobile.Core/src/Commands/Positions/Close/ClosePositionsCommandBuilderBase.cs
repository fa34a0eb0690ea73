/*
 * Base for close-position commands bound to a close-position screen. When the screen attaches as
 * data context, the base creates the validator from the injected factory and points the exception
 * handlers at the screen. Subclasses then call Validate, which needs that attach to have happened
 * first, since the validator stays unset until then.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FluentValidation;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    public abstract class ClosePositionsCommandBuilderBase : AsyncGuardedDataContextCommandBuilder<IClosePositionViewModel>
    {
        private readonly IClosePositionValidatorFactory _closePositionOrderValidatorFactory;
        private IValidator _validator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ClosePositionsCommandBuilderBase(IClosePositionValidatorFactory closePositionOrderValidatorFactory)
        {
            _closePositionOrderValidatorFactory = closePositionOrderValidatorFactory;
        }

        /// <summary>
        /// Only forwards to the base implementation; it is called from OnDataContextAttached with
        /// the screen as context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AssignContextToExceptionHandlers(object context)
        {
            base.AssignContextToExceptionHandlers(context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(IClosePositionViewModel dataContext)
        {
            base.OnDataContextAttached(dataContext);

            // Create runs on every attach, so each attached screen gets the validator made at that
            // moment.
            _validator = _closePositionOrderValidatorFactory.Create();

            AssignContextToExceptionHandlers(dataContext);
        }

        /// <summary>
        /// Runs the validator on the screen: its first failure becomes the screen's error.
        /// </summary>
        protected bool Validate()
        {
            var result = _validator.Validate(new ValidationContext<IClosePositionViewModel>(DataContext));
            // With no failures this sets Error to null, so a passing run clears any earlier
            // message; with several failures only the first one's message shows.
            DataContext.Error = result.Errors.FirstOrDefault()?.ErrorMessage;
            return result.IsValid;
        }
    }
}
