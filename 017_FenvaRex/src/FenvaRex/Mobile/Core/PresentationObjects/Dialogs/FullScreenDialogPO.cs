#region

using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Dialogs.Interfaces;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Dialogs
{
    /// <summary>
    /// Holds the texts and the confirm and cancel actions for one full-screen dialog.
    /// </summary>
    public class FullScreenDialogPO : POBase, IFullScreenDialogPO
    {
        #region Fields

        private string _title;
        private string _subheading;
        private string _text;
        private string _confirmButtonText;
        private string _cancelButtonText;
        private IGuardedAction _confirmAction;
        private IGuardedAction _cancelAction;

        #endregion

        #region Properties

        /// <summary>
        /// These setters only store the value and raise no change notification, unlike
        /// AutomationId.
        /// </summary>
        public string Title
        {
            set { this._title = value; }
        }

        public string Subheading
        {
            set { this._subheading = value; }
        }

        public string Text
        {
            set { this._text = value; }
        }

        public string ConfirmButtonText
        {
            set { this._confirmButtonText = value; }
        }

        public string CancelButtonText
        {
            set { this._cancelButtonText = value; }
        }

        public IGuardedAction ConfirmAction
        {
            set { this._confirmAction = value; }
        }

        public IGuardedAction CancelAction
        {
            set { this._cancelAction = value; }
        }

        #endregion
    }
}
