namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// The choice as a confirmation reads it: the selection as a boolean, whether it may still be
    /// changed, and a reset to the selection it started with.
    /// </summary>
    public partial class AutoRolloverSelectableTransactionOption
    {
        public bool OptionAsBoolean
        {
            get => IsAutoRolloverSelected;
            set => IsAutoRolloverSelected = value;
        }

        public bool CanChangeState
        {
            get => !IsReadOnly;
            set => IsEditable = value;
        }

        public void ResetState() => ClearValues();
    }
}
