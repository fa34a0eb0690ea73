using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    /// <summary>
    /// Tracks a selection against the value it was last set to, so the form can tell whether the
    /// user changed it.
    /// </summary>
    public abstract class SelectableTransactionOption : TransactionOption, ISelectableTransactionOption
    {
        private bool _selected;

        /// <summary>
        /// The baseline that IsDirty compares against and that ClearValues restores.
        /// </summary>
        protected bool InitialIsSelectedValue { private get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Setting this moves the baseline along with the value, so an assigned selection never
        /// counts as an edit.
        /// </summary>
        public bool Selected { [MethodImpl(MethodImplOptions.NoInlining)] set { _selected = InitialIsSelectedValue = value; } }

        /// <summary>
        /// Stored inverted, as IsReadOnly on the base object.
        /// </summary>
        public bool IsEditable { [MethodImpl(MethodImplOptions.NoInlining)] set { IsReadOnly = !value; } }

        /// <summary>
        /// This is false while State is Loading, even if the selection differs from the baseline.
        /// </summary>
        public virtual bool IsDirty { [MethodImpl(MethodImplOptions.NoInlining)] get =>
            //until details state is not fetched from live data, we cannot say whether the option is dirty
            _selected != InitialIsSelectedValue && State != DetailsState.Loading;
        }

        /// <summary>
        /// Reverts the selection to the last value assigned through Selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ClearValues() => _selected = InitialIsSelectedValue;
    }
}
