/*
 * Carries one full-screen dialog presentation object as a navigation parameter; the object is
 * fixed at construction and exposed read-only.
 */
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class FullScreenDialogParams : IFullScreenDialogParams
    {
        #region Fields

        /// <summary>
        /// Readonly, so the params always refer to the same dialog object they were created with.
        /// </summary>
        private readonly IFullScreenDialogPO _fullScreenDialogPO;

        #endregion

        #region Constructors

        public FullScreenDialogParams(IFullScreenDialogPO fullScreenDialogPO)
        {
            this._fullScreenDialogPO = fullScreenDialogPO;
        }

        #endregion

        #region IFullScreenDialogParams Members

        public IFullScreenDialogPO FullScreenDialogPO => this._fullScreenDialogPO;

        #endregion
    }
}
