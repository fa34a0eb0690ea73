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

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SelectableTransactionOption(string titleKey, string subtitleKey = null) : base(titleKey, subtitleKey)
        {
        }

        /// <summary>
        /// The user's selection; a change is raised and passed on as the option's change.
        /// </summary>
        public bool IsSelected
        {
            get => _selected;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                if(_selected == value)
                    return;
                _selected = value;
                OnPropertyChanged();
                TriggerOptionChanged();
            }
        }

        public bool IsReadOnly { get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }

        /// <summary>
        /// Loading while the screen still fetches the option's details.
        /// </summary>
        public DetailsState State { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The baseline that IsDirty compares against and that ClearValues restores.
        /// </summary>
        public bool InitialIsSelectedValue { get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }

        /// <summary>
        /// Setting this moves the baseline along with the value, so an assigned selection never
        /// counts as an edit.
        /// </summary>
        public bool Selected { get => _selected; [MethodImpl(MethodImplOptions.NoInlining)] set { _selected = InitialIsSelectedValue = value; } }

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
