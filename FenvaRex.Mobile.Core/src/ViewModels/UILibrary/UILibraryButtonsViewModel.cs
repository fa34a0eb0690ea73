/*
 * Backs a buttons showcase screen whose only state is a sample badge that the view can bind to.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("Buttons")]
    public class UILibraryButtonsViewModel : ViewModelBase
    {
        #region Private variables

        /// <summary>
        /// Stays null until BadgePO is assigned; this class never sets it itself.
        /// </summary>
        private IBadgePO _badgePO;

        #endregion

        #region Constructor

        public UILibraryButtonsViewModel()
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Each assignment raises a change notification so the sample badge redraws.
        /// </summary>
        public IBadgePO BadgePO
        {
            get => _badgePO;
            set
            {
                _badgePO = value;
                // No equality check, so reassigning the same badge still notifies.
                RaisePropertyChanged();
            }
        }

        #endregion

    }
}
