/*
 * Decides how inbox campaigns are surfaced after a content change: it fetches them from the inbox
 * service, then either shows a lone campaign directly or hands the whole set to an
 * unread-campaigns object held by a view model. SetHolderViewModel must be called before a batch
 * of two or more campaigns arrives, because the first such batch assigns the new object to the
 * holder. That object is created once and then updated in place until Clear drops it. After Clear,
 * the next batch creates a fresh object and assigns it to the holder again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Plugin.Messenger;
using NLog;
using SOLRIRO.Analytics.NLogConfigurations;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Spotlight.Services;

namespace FenvaRex.Mobile.Core.Services.LocalyticsServices
{
  [SingleInstanceIoCRegistration]
  public class InboxCampaignsService : IInboxCampaignsService
  {
    private bool _isPaused;
    private readonly ILocalyticsInboxService _localyticsInboxService;
    private readonly ISpotlightInteractor _spotlightInteractor;
    private readonly IInitialSpotlightInformationService _initialSpotlightInformationService;
    private readonly Func<IList<IInboxCampaignPO>, IUnreadInboxCampaignsPO> _unreadInboxCampaignsPoFactory;
    private readonly IConfigService _configService;

    private IUnreadInboxCampaignsPO _unreadInboxCampaignsPO;

    private IUnreadInboxCampaignsPOHolderViewModel _unreadInboxCampaignsPOHolderViewModel;

    public InboxCampaignsService(
      ILocalyticsInboxService localyticsInboxService,
      ISpotlightInteractor spotlightInteractor,
      IInitialSpotlightInformationService initialSpotlightInformationService,
      Func<IList<IInboxCampaignPO>, IUnreadInboxCampaignsPO> unreadInboxCampaignsPoFactory,
      IConfigService configService
    )
    {
      _localyticsInboxService = localyticsInboxService;
      _spotlightInteractor = spotlightInteractor;
      _initialSpotlightInformationService = initialSpotlightInformationService;
      _unreadInboxCampaignsPoFactory = unreadInboxCampaignsPoFactory;
      _configService = configService;
    }

    public void SetHolderViewModel(IUnreadInboxCampaignsPOHolderViewModel unreadInboxCampaignsPOHolderViewModel)
    {
      _unreadInboxCampaignsPOHolderViewModel = unreadInboxCampaignsPOHolderViewModel;
    }

    public void Clear()
    {
      _unreadInboxCampaignsPO = null;
    }

    public void SyncDataFromLocalytics()
    {
      // The returned task is discarded, so the reset result is ignored here.
      _ = _localyticsInboxService.TryResetCache();
    }

    public void Pause()
    {
      _isPaused = true;
    }

    public void RaiseUnreadCampaigns()
    {
      // The task is not awaited, so this returns without waiting for the fetch or for any display
      // that follows.
      OnSpotlightContentInfoChanged();
    }

    private async Task OnSpotlightContentInfoChanged()
    {
      var inboxCampaigns = await _localyticsInboxService.GetInboxCampaigns();

      // A null or empty result leaves the holder and any existing unread object unchanged.
      if (inboxCampaigns == null || !inboxCampaigns.Any()) return;

      switch (inboxCampaigns.Length)
      {
        // A single campaign is shown directly and never reaches the holder view model. It is
        // marked displayed only when ShowInboxCampaign reports true.
        case 1:
          if (await _localyticsInboxService.ShowInboxCampaign(inboxCampaigns[0]))
          {
            _ = _localyticsInboxService.SetDisplayed(inboxCampaigns[0].CampaignId);
          }
          break;
        // Two or more campaigns go to the unread-campaigns object.
        default:
          GetUnreadCampaignsAndSetHolderCount(inboxCampaigns);
          break;
      }
    }

    private void GetUnreadCampaignsAndSetHolderCount(IInboxCampaignPO[] inboxCampaigns)
    {
      // The first batch builds the object through the factory and publishes it to the holder.
      // Later batches reuse it, so the holder keeps the same instance until Clear.
      if (_unreadInboxCampaignsPO == null)
      {
        _unreadInboxCampaignsPO = _unreadInboxCampaignsPoFactory(inboxCampaigns);
        _unreadInboxCampaignsPOHolderViewModel.UnreadInboxCampaignsPO = _unreadInboxCampaignsPO;
      }
      else
      {
        _unreadInboxCampaignsPO.UpdateInboxCampaigns(inboxCampaigns);
      }
    }
  }
}
