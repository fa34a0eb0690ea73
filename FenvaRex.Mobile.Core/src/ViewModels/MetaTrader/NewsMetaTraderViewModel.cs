/*
 * Extends the shared news view model for the MetaTrader screens by adding an interaction that
 * carries unread inbox campaign updates to the view. It also holds an inbox campaigns service. The
 * base class receives the news factory and builds the news presentation objects from it. The cache
 * callbacks and the pause callback are empty, so this type adds no work of its own at those
 * points.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader
{
    /// <summary>
    /// News view model that exposes unread inbox campaign updates through
    /// UnreadInboxCampaignsUpdated.
    /// </summary>
    public class NewsMetaTraderViewModel :
        NewsViewModel,
        INewsMetaTraderViewModel,
        IUnreadInboxCampaignsPOHolderViewModel
    {
        #region Private members

        /// <summary>
        /// Assigned once in the constructor and readonly, so one service instance serves this view
        /// model for its whole lifetime.
        /// </summary>
        private readonly IInboxCampaignsService _inboxCampaignsService;

        /// <summary>
        /// Exposed unchanged through UnreadInboxCampaignsUpdated, so a view that binds to it keeps
        /// the same instance across resume and pause.
        /// </summary>
        private readonly ICiInteraction<IUnreadInboxCampaignsPO> _unreadInboxCampaignsUpdated;

        #endregion

        #region Constructors

        /// <summary>
        /// Only the news factory goes to the base class. The inbox service is kept here.
        /// </summary>
        public NewsMetaTraderViewModel(
            INewsPOFactory newsPOFactory,
            IInboxCampaignsService inboxCampaignsService)
            : base(newsPOFactory)
        {
            _inboxCampaignsService = inboxCampaignsService;
            // Created here rather than injected, so each view model owns a separate interaction
            // instance.
            _unreadInboxCampaignsUpdated = new CiInteraction<IUnreadInboxCampaignsPO>();
        }

        #endregion

        #region Public properties

        /// <inheritdoc />
        public ICiInteraction<IUnreadInboxCampaignsPO> UnreadInboxCampaignsUpdated =>
            _unreadInboxCampaignsUpdated;

        #endregion

        #region Public methods

        /// <inheritdoc />
        public void OnUncache()
        {
        }

        /// <inheritdoc />
        public void RemovedFromCache()
        {
        }

        /// <summary>
        /// Overridden with an empty body, so the base resume and pause logic never runs for this
        /// screen.
        /// </summary>
        public override void ViewResume()
        {
        }

        /// <inheritdoc />
        public override void ViewPause()
        {
        }

        #endregion
    }
}
