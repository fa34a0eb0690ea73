using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Validators.TransactionOptions
{
    /// <summary>
    /// A screen's take profit and stop loss, each checked by its own rules (an unselected one passes).
    /// </summary>
    public class TransactionLimitOptionsValidator : AbstractValidator<ITransactionLimitOptionsProperties>
    {
        public TransactionLimitOptionsValidator()
        {
            RuleFor(p => p.TakeProfitOption).Must(IsValid).WithMessage(p => p.TakeProfitOption.Error);
            RuleFor(p => p.StopLossOption).Must(IsValid).WithMessage(p => p.StopLossOption.Error);
        }

        private static bool IsValid(ISelectableTransactionLimitOption option) =>
            option == null || option.Validate();
    }
}
