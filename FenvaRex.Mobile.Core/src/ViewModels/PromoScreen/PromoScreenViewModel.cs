/*
 * Shows a promo page whose content comes entirely from its navigation parameter.
 * InitializeViewModel runs the base first and then copies the items, bottom command, button text,
 * button style and page title into bindable properties. Those properties have private setters, so
 * only this step sets them.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.PromoScreen
{
    public class PromoScreenViewModel : ViewModelBase<IPromoScreenPO>
    {
        #region Properties

        private ObservableCollection<IPOBase> _items;
        /// <summary>
        /// Each setter returns early on an equal value, so the view gets no redundant change
        /// notice.
        /// </summary>
        public ObservableCollection<IPOBase> Items
        {
            get => _items;
            private set
            {
                if (Equals(_items, value)) return;
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        private IMvxAsyncCommand _actionCommand;
        public IMvxAsyncCommand ActionCommand
        {
            get => _actionCommand;
            private set
            {
                if (Equals(_actionCommand, value)) return;
                _actionCommand = value;
                RaisePropertyChanged(() => ActionCommand);
            }
        }

        private string _actionText;
        public string ActionText
        {
            get => _actionText;
            private set
            {
                if (string.Equals(_actionText, value)) return;
                _actionText = value;
                RaisePropertyChanged(() => ActionText);
            }
        }

        private ButtonStyle _actionButtonStyle;
        public ButtonStyle ActionButtonStyle
        {
            get => _actionButtonStyle;
            private set
            {
                if (_actionButtonStyle == value) return;
                _actionButtonStyle = value;
                RaisePropertyChanged(() => ActionButtonStyle);
            }
        }

        #endregion

        #region Lifecycle

        protected override async Task InitializeViewModel()
        {
            await base.InitializeViewModel();

            // The view binds to a new CiObservableCollection built from the parameter's items
            // rather than to the parameter's own collection.
            Items = new CiObservableCollection<IPOBase>(NavigationParameter.Items);
            // The command is taken from the parameter as is, so what the bottom button does is
            // decided by whoever opens this screen.
            ActionCommand = NavigationParameter.BottomCommand;
            ActionText = NavigationParameter.BottomName;
            Title = NavigationParameter.PageTitle;
            ActionButtonStyle = NavigationParameter.ActionButtonStyle;
        }

        #endregion
    }
}
