/*
 * Shows a UI-library page that lists one sample dialog per DialogStyle value. Clicking an item
 * opens a fixed warning dialog in that item's style through the dialog service. The service
 * arrives through Inject rather than the constructor, so it must be injected before the first
 * click.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("Dialogs")]
    public class UILibraryDialogsViewModel : ViewModelBase, IInjector<IDialogService>
    {
        #region Private variables

        /// <summary>
        /// Null until Inject is called; OnItemClicked calls it directly.
        /// </summary>
        private IDialogService _dialogService;
        private ICiObservableCollection<IDialog> _items;

        /// <summary>
        /// Created once in the constructor, so the view always binds to the same command.
        /// </summary>
        private readonly MvxAsyncCommand<IDialog> _itemClickCommand;

        #endregion

        #region Constructor

        public UILibraryDialogsViewModel()
        {
            _itemClickCommand = new MvxAsyncCommand<IDialog>(OnItemClicked);
            // One sample entry per dialog style.
            _items = new CiObservableCollection<IDialog>(Enum.GetValues<DialogStyle>().Select(style => DialogBuilder.Builder.AddTitle(style.ToString()).AddStyle(style).Create()));
        }
        #endregion

        #region Public properties

        public ICiObservableCollection<IDialog> Items
        {
            get => _items;
            private set
            {
                _items = value;
                RaisePropertyChanged();
            }
        }

        public MvxAsyncCommand<IDialog> ItemClickCommand => _itemClickCommand;

        #endregion

        #region Public Method

        /// <summary>
        /// A later call replaces the earlier service.
        /// </summary>
        public void Inject(IDialogService service)
        {
            _dialogService = service;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every item shows the same sample warning dialog, in the clicked item's style.
        /// </summary>
        private async Task OnItemClicked(IDialog arg)
        {
            var dialog = DialogBuilder.Builder
                .AddTitle("Warning")
                .AddMessage("Your Password will expire within 7 days")
                .AddStyle(arg.Style)
                .Create();

            // Awaiting keeps the async command running until ShowDialog's task completes.
            await _dialogService.ShowDialog(dialog);
        }
        #endregion
    }
}
