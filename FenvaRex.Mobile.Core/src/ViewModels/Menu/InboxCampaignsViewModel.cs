/*
 * Two inbox campaign screens and the object that links them. The list view model gives itself to
 * its initialize and delete-pending actions as their data context. It runs the first action on
 * each resume and the second on each pause, and raises IsInboxEmpty whenever its collection
 * changes. The detail view model gets a selected campaign and a list through
 * InboxCampaignViewModelParameter. Prepare copies that list into its own collection and finds the
 * selected campaign's position in it.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Menu
{
    [Title("InboxCampaignsViewModelTitle")]
    public class InboxCampaignsViewModel : ViewModelBase, IInboxCampaignsViewModel, IInboxCampaignsHolder, IMvxNotifyPropertyChanged, INotifyPropertyChanged, INotifyPropertyChanging, IViewModelBase, IMvxViewModel, IBindableBase, ITextSourceHolder, IThemeRepositoryOwner, IBusyHandler, IConnectionChangedReceiver, IApplicationStateChanged
    {
        /// <summary>
        /// Both actions run later, from ViewResume and ViewPause, against the context attached in
        /// the constructor.
        /// </summary>
        private readonly IDeletePendingInboxCampaignsAction _deletePendingInboxCampaignsAction;
        private readonly IInitializeInboxCampaignsViewModelAction _initializeInboxCampaignsViewModelAction;

        /// <summary>
        /// With one slot, resumes that overlap run the initialize action one after another, never
        /// at the same time.
        /// </summary>
        private readonly SemaphoreSlim _viewResumeSemaphore = new SemaphoreSlim(1, 1);
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public SemaphoreSlim ViewResumeSemaphore => _viewResumeSemaphore;
        public SemaphoreSlim Semaphore => _semaphore;

        private readonly ICiObservableCollection<IInboxCampaignPO> _inboxCampaigns;
        public ICiObservableCollection<IInboxCampaignPO> InboxCampaigns => _inboxCampaigns;

        /// <summary>
        /// As a HashSet it keeps a campaign only once: adding the same instance twice leaves one
        /// entry.
        /// </summary>
        private readonly ISet<IInboxCampaignPO> _inboxCampaignsToBeRemoved;
        public ISet<IInboxCampaignPO> InboxCampaignsToBeRemoved => _inboxCampaignsToBeRemoved;

        private readonly IMvxAsyncCommand<IInboxCampaignPO> _openInboxCampaignCommand;
        public IMvxAsyncCommand<IInboxCampaignPO> OpenInboxCampaignCommand => _openInboxCampaignCommand;

        /// <summary>
        /// Each request carries a TaskCompletionSource&lt;bool&gt;, so the code that raised it can
        /// await the bool the handler sets.
        /// </summary>
        private readonly ICiInteraction<TaskCompletionSource<bool>> _willRestoreInteraction;
        public ICiInteraction<TaskCompletionSource<bool>> WillRestoreInteraction => _willRestoreInteraction;

        private readonly IMvxAsyncCommand<IInboxCampaignPO> _deleteInboxCampaignCommand;
        public IMvxAsyncCommand<IInboxCampaignPO> DeleteInboxCampaignCommand => _deleteInboxCampaignCommand;

        /// <summary>
        /// This is recomputed from the collection on every read; its change notification is raised
        /// when the collection changes.
        /// </summary>
        public bool IsInboxEmpty => InboxCampaigns.Count == 0;

        private static string[] SnackbarsToDismiss { get; }

        public InboxCampaignsViewModel(IInitializeInboxCampaignsViewModelAction initializeInboxCampaignsViewModelAction,
            IOpenInboxCampaignCommandBuilder openInboxCampaignCommandBuilder, IDeleteInboxCampaignCommandBuilder deleteInboxCampaignCommandBuilder,
            IDeletePendingInboxCampaignsAction deletePendingInboxCampaignsAction)
        {
            _initializeInboxCampaignsViewModelAction = initializeInboxCampaignsViewModelAction;
            _deletePendingInboxCampaignsAction = deletePendingInboxCampaignsAction;
            _inboxCampaigns = new CiObservableCollection<IInboxCampaignPO>();
            _inboxCampaignsToBeRemoved = new HashSet<IInboxCampaignPO>();
            _willRestoreInteraction = new CiInteraction<TaskCompletionSource<bool>>();

            // The actions can only reach this view model through their execution context, so it is
            // attached here before any resume or pause runs them; the null-conditional skips an
            // action that has no context.
            _initializeInboxCampaignsViewModelAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            _deletePendingInboxCampaignsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            // The collections are assigned above, so a builder that reads them from this instance
            // already finds them created.
            _openInboxCampaignCommand = openInboxCampaignCommandBuilder.Get(this);
            _deleteInboxCampaignCommand = deleteInboxCampaignCommandBuilder.Get(this);
        }

        public void RequestDismissingSnackbars()
        {
        }

        public override async void ViewResume()
        {
            base.ViewResume();
            // WaitAsync comes before try so that Release in finally runs only after the slot was
            // really taken.
            await _viewResumeSemaphore.WaitAsync();
            try
            {
                await _initializeInboxCampaignsViewModelAction.ExecuteGuarded();
            }
            finally
            {
                // Releasing in finally keeps a failing initialize from blocking every later
                // resume.
                _viewResumeSemaphore.Release();
            }
        }

        public override void OnAttachEvents()
        {
            base.OnAttachEvents();
            // Each attach must be matched by a detach; two attaches in a row would add the handler
            // twice and raise the notification twice per change.
            InboxCampaigns.CollectionChanged += InboxCampaignsOnCollectionChanged;
        }

        public override void OnDetachEvents()
        {
            base.OnDetachEvents();
            InboxCampaigns.CollectionChanged -= InboxCampaignsOnCollectionChanged;
        }

        public override async void ViewPause()
        {
            base.ViewPause();
            // Campaigns still waiting for their undo are deleted when the screen goes.
            await _deletePendingInboxCampaignsAction.ExecuteGuarded();
        }

        /// <summary>
        /// Nothing in the tree tells the screens of application state changes; the screen has no
        /// work of its own for them.
        /// </summary>
        public Task ApplicationStateChanged(FenvaRex.Mobile.Core.Enums.ApplicationState state) => Task.CompletedTask;

        /// <summary>
        /// Every kind of change raises the notification, whether add, remove, replace or reset;
        /// when the last campaign is removed, Count becomes 0 and bindings read true.
        /// </summary>
        private void InboxCampaignsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(IsInboxEmpty));
        }
    }

    /// <summary>
    /// Detail screen that pages through a copied list of campaigns, starting at the selected one;
    /// it marks campaigns as read when the selection changes and closes through the delete command.
    /// </summary>
    [Title("InboxCampaignViewModelTitle")]
    public class InboxCampaignViewModel : ResultViewModelBase<IInboxCampaignViewModelParameter, IInboxCampaignPO>, IInboxCampaignViewModel, IResultViewModelBase<IInboxCampaignViewModelParameter, IInboxCampaignPO>, IViewModelBase, IMvxViewModel, IMvxNotifyPropertyChanged, INotifyPropertyChanged, INotifyPropertyChanging, IBindableBase, ITextSourceHolder, IThemeRepositoryOwner, IBusyHandler, IConnectionChangedReceiver, IMvxViewModel<IInboxCampaignViewModelParameter, IInboxCampaignPO>, IMvxViewModel<IInboxCampaignViewModelParameter>, IMvxViewModelResult<IInboxCampaignPO>
    {
        private readonly IMvxAsyncCommand _deleteCommand;
        public IMvxAsyncCommand DeleteCommand => _deleteCommand;

        /// <summary>
        /// Holds the index that Prepare finds, or a value given through the setter; it is -1 when
        /// the selected campaign is not in the list.
        /// </summary>
        private int _initialIndex;
        public int InitialIndex { set { _initialIndex = value; } }

        private IInboxCampaignPO _selectedInboxCampaignPO;
        /// <summary>
        /// Set from the parameter; the page's interface reads it back.
        /// </summary>
        public IInboxCampaignPO SelectedInboxCampaignPO { get { return _selectedInboxCampaignPO; } set { _selectedInboxCampaignPO = value; } }

        private readonly ICiObservableCollection<IInboxCampaignPO> _inboxCampaigns;
        public ICiObservableCollection<IInboxCampaignPO> InboxCampaigns => _inboxCampaigns;

        private readonly IMvxAsyncCommand<IInboxCampaignPO> _selectionChangedCommand;
        public IMvxAsyncCommand<IInboxCampaignPO> SelectionChangedCommand => _selectionChangedCommand;

        public InboxCampaignViewModel(IMarkAsReadCommandBuilder markAsReadCommandBuilder, ICloseInboxCampaignCommandBuilder closeInboxCampaignCommandBuilder)
        {
            _inboxCampaigns = new CiObservableCollection<IInboxCampaignPO>();
            // This builder is not given the view model, unlike the close builder below, which
            // receives this.
            _selectionChangedCommand = markAsReadCommandBuilder.BuildCommand();
            _deleteCommand = closeInboxCampaignCommandBuilder.Get(this);
        }

        public override void Prepare(IInboxCampaignViewModelParameter parameter)
        {
            _selectedInboxCampaignPO = parameter.SelectedInboxCampaign;
            // Items are appended to whatever the collection already holds. A null InboxCampaigns
            // list throws when the foreach starts.
            foreach (var inboxCampaign in parameter.InboxCampaigns)
                _inboxCampaigns.Add(inboxCampaign);
            // Worked example: with the list [A, B, C] and B selected, the index is 1; with D
            // selected, it is -1.
            _initialIndex = _inboxCampaigns.IndexOf(_selectedInboxCampaignPO);
        }
    }

    /// <summary>
    /// Carries references only: neither value is copied here, but Prepare copies the list item by
    /// item, so changes to the list made after Prepare do not reach the detail screen.
    /// </summary>
    public class InboxCampaignViewModelParameter : IInboxCampaignViewModelParameter
    {
        private readonly IInboxCampaignPO _selectedInboxCampaign;
        public IInboxCampaignPO SelectedInboxCampaign => _selectedInboxCampaign;

        private readonly IList<IInboxCampaignPO> _inboxCampaigns;
        public IList<IInboxCampaignPO> InboxCampaigns => _inboxCampaigns;

        public InboxCampaignViewModelParameter(IInboxCampaignPO selectedInboxCampaign, IList<IInboxCampaignPO> inboxCampaigns)
        {
            _selectedInboxCampaign = selectedInboxCampaign;
            _inboxCampaigns = inboxCampaigns;
        }
    }
}
