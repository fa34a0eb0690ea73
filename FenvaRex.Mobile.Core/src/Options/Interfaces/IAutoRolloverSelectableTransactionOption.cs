using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// A selectable option that also carries whether auto rollover is allowed.
    /// </summary>
    public interface IAutoRolloverSelectableTransactionOption : ISelectableTransactionOption, ITransactionOption, IDirtyStateOwner
    {
        bool AutoRolloverAllowed { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IMarket Market { get; set; }

        Direction Direction { get; set; }

        decimal? Quantity { get; set; }

        decimal? LevelShift { get; set; }

        decimal? LimitLevel { get; set; }

        decimal? StopLevel { get; set; }

        bool IsAutoRolloverApplicable { get; set; }

        bool IsAutoRolloverSelected { get; set; }

        /// <summary>
        /// Sets the starting selection so the option is filled in from existing state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetInitialValues(bool isSelected);

        /// <summary>
        /// The rollover picked; null when none is.
        /// </summary>
        object SelectedOption { get; set; }

        /// <summary>
        /// The ticket's side changed: whether a rollover is allowed is read again.
        /// </summary>
        void NotifyDirectionChange();

        /// <summary>
        /// The selection as a boolean.
        /// </summary>
        bool OptionAsBoolean { get; set; }

        /// <summary>
        /// Whether the user may still change the selection.
        /// </summary>
        bool CanChangeState { get; set; }

        /// <summary>
        /// Back to the selection the option started with.
        /// </summary>
        void ResetState();
    }
}
