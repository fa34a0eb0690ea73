/*
 * Holds the content of a full-screen dialog: title, subheading, body text, the two button captions
 * and the guarded actions for confirm and cancel. It is built through POBase's parameterless
 * constructor, so it has no automation id. Its setters only store values and raise no
 * property-change notification, so later edits are not announced to bound views.
 */
#region

using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Dialogs.Interfaces;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Dialogs
{
    public class FullScreenDialogPO : POBase, IFullScreenDialogPO
    {
        #region Fields

        private string _title;
        private string _subheading;
        private string _text;
        private string _confirmButtonText;
        private string _cancelButtonText;
        /// <summary>
        /// May be left null; nothing here checks that an action was assigned before the dialog is
        /// shown.
        /// </summary>
        private IGuardedAction _confirmAction;
        private IGuardedAction _cancelAction;

        #endregion

        #region Properties

        public string Title
        {
            get => this._title;
            set { this._title = value; }
        }

        public string Subheading
        {
            get => this._subheading;
            set { this._subheading = value; }
        }

        public string Text
        {
            get => this._text;
            set { this._text = value; }
        }

        public string ConfirmButtonText
        {
            get => this._confirmButtonText;
            set { this._confirmButtonText = value; }
        }

        public string CancelButtonText
        {
            get => this._cancelButtonText;
            set { this._cancelButtonText = value; }
        }

        public IGuardedAction ConfirmAction
        {
            get => this._confirmAction;
            set { this._confirmAction = value; }
        }

        public IGuardedAction CancelAction
        {
            get => this._cancelAction;
            set { this._cancelAction = value; }
        }

        #endregion
    }
}
