using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// A selectable option that also carries whether auto rollover is allowed.
    /// </summary>
    public interface IAutoRolloverSelectableTransactionOption : ISelectableTransactionOption
    {
        bool AutoRolloverAllowed { [MethodImpl(MethodImplOptions.NoInlining)] get; }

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
    }
}
