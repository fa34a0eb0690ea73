namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// An action sheet option that may be shown disabled (or left out of the sheet).
    /// </summary>
    public class ActionSheetOptionBase : ActionSheetOption
    {
        public ActionSheetOptionBase(string title, int id, bool isEnabled = true)
            : base(id, title)
        {
            IsEnabled = isEnabled;
        }

        public bool IsEnabled { get; }
    }
}
