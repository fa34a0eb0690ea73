/*
 * Holds the unread inbox campaigns in an observable collection, together with a set of campaigns
 * marked for removal. It also holds two single-slot semaphores that callers use to serialise work
 * on them. While events are attached, every change to the collection re-raises all property
 * notifications, so Count and IsInboxEmpty refresh in bound views. OnAttachEvents and
 * OnDetachEvents should be called in pairs. Attaching twice subscribes the handler twice, and one
 * detach then leaves a subscription behind.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox
{
    public partial class UnreadInboxCampaignsPO : POBase, IUnreadInboxCampaignsPO
    {
        #region Fields
        private readonly IDeletePendingInboxCampaignsAction _deletePendingInboxCampaignsAction;
        /// <summary>
        /// Initial count one and maximum one, so the semaphore admits a single holder at a time and
        /// a release past that maximum throws.
        /// </summary>
        private readonly SemaphoreSlim _semaphore;
        /// <summary>
        /// Same single-holder rule as the other semaphore, kept separate so work on view resume
        /// does not wait on it.
        /// </summary>
        private readonly SemaphoreSlim _viewResumeSemaphore;
        private readonly ICiObservableCollection<IInboxCampaignPO> _inboxCampaigns;
        private readonly IMvxAsyncCommand _navigateToInboxCommand;
        /// <summary>
        /// A set, so marking the same campaign twice keeps one entry; membership uses the
        /// campaigns' default equality.
        /// </summary>
        private readonly ISet<IInboxCampaignPO> _inboxCampaignsToBeRemoved;

        private readonly IMvxAsyncCommand<IInboxCampaignPO> _deleteInboxCampaignCommand;
        private readonly IMvxAsyncCommand<IInboxCampaignPO> _openInboxCampaignCommand;

        private readonly ICiInteraction<TaskCompletionSource<bool>> _willRestoreInteraction;
        #endregion

        #region Constructors
        /// <summary>
        /// The campaigns are kept in an observable collection of their own; the commands are left
        /// unset.
        /// </summary>
        public UnreadInboxCampaignsPO(
            IList<IInboxCampaignPO> inboxCampaigns,
            IOpenInboxCampaignCommandBuilder openInboxCampaignCommandBuilder,
            IDeleteInboxCampaignCommandBuilder deleteInboxCampaignCommandBuilder,
            IDeletePendingInboxCampaignsAction deletePendingInboxCampaignsAction,
            INavigateToViewModelCommandBuilder<InboxCampaignsViewModel> navigateToViewModelCommandBuilder
            )
        {
            _inboxCampaigns = new CiObservableCollection<IInboxCampaignPO>(inboxCampaigns);
            _deletePendingInboxCampaignsAction = deletePendingInboxCampaignsAction;
            // Starts empty; nothing is marked for removal at construction.
            _inboxCampaignsToBeRemoved = new HashSet<IInboxCampaignPO>();
            _semaphore = new SemaphoreSlim(1, 1);
            _viewResumeSemaphore = new SemaphoreSlim(1, 1);
        }
        #endregion

        #region Properties
        public SemaphoreSlim Semaphore => _semaphore;

        public SemaphoreSlim ViewResumeSemaphore => _viewResumeSemaphore;

        public ICiObservableCollection<IInboxCampaignPO> InboxCampaigns => _inboxCampaigns;

        public IMvxAsyncCommand NavigateToInboxCommand => _navigateToInboxCommand;

        public ISet<IInboxCampaignPO> InboxCampaignsToBeRemoved => _inboxCampaignsToBeRemoved;

        public IMvxAsyncCommand<IInboxCampaignPO> DeleteInboxCampaignCommand => _deleteInboxCampaignCommand;

        public IMvxAsyncCommand<IInboxCampaignPO> OpenInboxCampaignCommand => _openInboxCampaignCommand;

        public ICiInteraction<TaskCompletionSource<bool>> WillRestoreInteraction => _willRestoreInteraction;

        /// <summary>
        /// Computed from the collection on each read; it has no setter and so raises no
        /// notification of its own.
        /// </summary>
        public int Count => InboxCampaigns.Count;

        /// <summary>
        /// True exactly when the collection has zero items.
        /// </summary>
        public bool IsInboxEmpty => Count == 0;
        #endregion

        #region Methods
        public void OnAttachEvents()
        {
            InboxCampaigns.CollectionChanged += OnInboxCampaignsCollectionChanged;
        }

        public void OnDetachEvents()
        {
            InboxCampaigns.CollectionChanged -= OnInboxCampaignsCollectionChanged;
        }

        private void OnInboxCampaignsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Every property is raised, not just Count, because Count and IsInboxEmpty are
            // computed and cannot notify by themselves.
            RaiseAllPropertiesChanged();
        }
        #endregion
    }
}
