/*
 * Tracks inbox campaigns from the Localytics SDK together with a local ledger that records, per
 * platform, which campaign ids were displayed, read or deleted. The ledger is a JSON dictionary
 * stored in one client preference. Each change reads it, adds an id and saves it back, and
 * GetInboxCampaigns reads it to override the state of freshly fetched campaigns. A single-slot
 * semaphore serialises these ledger reads and writes, so two calls cannot interleave a
 * read-modify-write. The fetch, count and mark methods are thin layers over GetInboxCampaigns,
 * SetRead and DeleteInboxCampaignMessage.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Platforms;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using LocalyticsXamarin.Common;
using MvvmCross.Plugin.Visibility;
using Newtonsoft.Json;
using NLog;
using SOLRIRO.FenvaRex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.LocalyticsServices
{
  [SingleInstanceIoCRegistration]
  public class LocalyticsInboxService : ILocalyticsInboxService
  {
    private readonly ILocalyticsWrapper _localyticsWrapper;
    private readonly IDeviceInfoService _deviceInfoService;
    private readonly IClientPreferencesRepository _clientPreferencesRepository;
    private readonly Func<IInboxCampaign, IInboxCampaignPO> _inboxCampaignPOFactory;
    /// <summary>
    /// Initial count 1, so at most one caller holds it at a time. The private ledger helpers never
    /// take it themselves and rely on the public methods that call them.
    /// </summary>
    private readonly SemaphoreSlim _semaphore;

    public LocalyticsInboxService(
      ILocalyticsWrapper localyticsWrapper,
      IDeviceInfoService deviceInfoService,
      IClientPreferencesRepository clientPreferencesRepository,
      Func<IInboxCampaign, IInboxCampaignPO> inboxCampaignPOFactory
    )
    {
      _localyticsWrapper = localyticsWrapper;
      _deviceInfoService = deviceInfoService;
      _clientPreferencesRepository = clientPreferencesRepository;
      _inboxCampaignPOFactory = inboxCampaignPOFactory;
      _semaphore = new SemaphoreSlim(1);
    }

    public async Task<bool> ShowInboxCampaign(IInboxCampaignPO inboxCampaign)
    {
      // Only a non-null unread campaign whose FormatFilter converts to false, which for a number
      // means zero, is marked. Anything else returns false with no side effects.
      if (inboxCampaign != null
          && inboxCampaign.State == InboxCampaignState.UnRead
          && !Convert.ToBoolean(inboxCampaign.FormatFilter))
      {
        await _semaphore.WaitAsync();
        try
        {
          // The SDK is told first and then the id is added to the ledger under Displayed, both
          // while holding the semaphore.
          await _localyticsWrapper.SetDisplayed(inboxCampaign.CampaignId);
          await UpdateInboxCampaignPlatformLedger(InboxCampaignState.Displayed, inboxCampaign.CampaignId);
        }
        finally
        {
          _semaphore.Release();
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// Calls the SDK only; the ledger is not touched and the semaphore is not taken.
    /// </summary>
    public async Task SetDisplayed(long campaignId)
    {
      await _localyticsWrapper.SetDisplayed(campaignId);
    }

    public async Task<bool> SetRead(long campaignId)
    {
      await _semaphore.WaitAsync();
      try
      {
        // The ledger is saved before the SDK call, so the local Read mark stays even when the SDK
        // call returns false or throws. The returned bool is the SDK's result, not the ledger
        // save's.
        await UpdateInboxCampaignPlatformLedger(InboxCampaignState.Read, campaignId);
      }
      finally
      {
        _semaphore.Release();
      }

      return await _localyticsWrapper.SetRead(campaignId);
    }

    public async Task<bool> DeleteInboxCampaignMessage(long campaignId)
    {
      await _semaphore.WaitAsync();
      try
      {
        await UpdateInboxCampaignPlatformLedger(InboxCampaignState.Deleted, campaignId);
      }
      finally
      {
        _semaphore.Release();
      }

      // Same order as SetRead: the ledger gets the id under Deleted, then the SDK's result is
      // returned.
      return await _localyticsWrapper.DeleteInboxCampaignMessage(campaignId);
    }

    public async Task<IInboxCampaignPO[]> GetInboxCampaigns()
    {
      IInboxCampaignPO[] inboxCampaigns;
      await _semaphore.WaitAsync();
      try
      {
        // The ledger read and the SDK refresh both happen while holding the semaphore, so no
        // ledger write can land between them.
        var platformLedger = await GetInboxCampaignPlatformLedger();
        var inboxCampaignsAsync = await _localyticsWrapper.RefreshInboxCampaigns();

        // Only campaigns with FormatFilter equal to 2 are returned, and each keeps the state the
        // factory gave it unless the ledger lists its id. Example: id 7 found under Displayed and
        // Read ends as Read, while id 8 found in no set keeps its factory state.
        inboxCampaigns = inboxCampaignsAsync
          .Select(campaign => _inboxCampaignPOFactory(campaign))
          .Where(po => po.FormatFilter == 2)
          .Select(po =>
          {
            // The checks run in the order Displayed, Read, Deleted, and a later match overwrites an
            // earlier one. An id found in several sets therefore ends as Deleted, or else Read.
            if (platformLedger[InboxCampaignState.Displayed].Contains(po.CampaignId))
            {
              po.State = InboxCampaignState.Displayed;
            }
            if (platformLedger[InboxCampaignState.Read].Contains(po.CampaignId))
            {
              po.State = InboxCampaignState.Read;
            }
            if (platformLedger[InboxCampaignState.Deleted].Contains(po.CampaignId))
            {
              po.State = InboxCampaignState.Deleted;
            }

            return po;
          })
          .ToArray();
      }
      finally
      {
        _semaphore.Release();
      }

      return inboxCampaigns;
    }

    /// <summary>
    /// The wrapper's result is computed synchronously and wrapped in an already finished task.
    /// </summary>
    public Task<bool> TryResetCache() => Task.FromResult(_localyticsWrapper.TryResetCache());

    /// <summary>
    /// Each of these calls runs a full GetInboxCampaigns pass, including an SDK refresh and a
    /// ledger read.
    /// </summary>
    public async Task<bool> HasUnread() => await GetUnreadCampaignCount() > 0;

    public Task<long> FetchNumberOfUnreadMessages() => GetUnreadCampaignCount();

    public Task<IInboxCampaignPO[]> FetchAll() => GetInboxCampaigns();

    /// <summary>
    /// Filtering happens after the ledger overrides, so an id recorded as displayed, read or
    /// deleted is never returned as unread.
    /// </summary>
    public async Task<IInboxCampaignPO[]> FetchUnread() =>
      (await GetInboxCampaigns()).Where(p => p.State == InboxCampaignState.UnRead).ToArray();

    public async Task<bool> MarkAsRead(IInboxCampaignPO inboxCampaignPO)
    {
      // The object's state changes in memory before the ledger and SDK are updated, and it stays
      // changed whatever SetRead returns.
      inboxCampaignPO.State = InboxCampaignState.Read;
      return await SetRead(inboxCampaignPO.CampaignId);
    }

    public async Task<bool> MarkAsDeleted(IInboxCampaignPO inboxCampaignPO)
    {
      inboxCampaignPO.State = InboxCampaignState.Deleted;
      return await DeleteInboxCampaignMessage(inboxCampaignPO.CampaignId);
    }

    /// <summary>
    /// Deletes the whole ledger preference, covering every platform, without taking the semaphore.
    /// </summary>
    public Task ClearLedger() => _clientPreferencesRepository.Delete(ClientPreferencesKeys.InboxCampaignsLedger);

    public async Task<long> GetUnreadCampaignCount()
    {
      return (await GetInboxCampaigns()).Count(p => p.State == InboxCampaignState.UnRead);
    }

    /// <summary>
    /// Read-modify-write of the ledger: the id is added to the current platform's set for the given
    /// state, and the whole dictionary is saved. Adding an id that is already there changes
    /// nothing, since the sets are HashSets. The id is not removed from other states;
    /// GetInboxCampaigns settles such overlaps. The caller must hold the semaphore.
    /// </summary>
    private async Task<bool> UpdateInboxCampaignPlatformLedger(InboxCampaignState state, long campaignId)
    {
      var ledgerPo = await GetInboxCampaignLedgerPo();
      ledgerPo[_deviceInfoService.Platform][state]
      .Add(campaignId);

      return await _clientPreferencesRepository
        .Save(ClientPreferencesKeys.InboxCampaignsLedger, JsonConvert.SerializeObject(ledgerPo));
    }

    private async Task<Dictionary<Platform, Dictionary<InboxCampaignState, HashSet<long>>>>
      GetInboxCampaignLedgerPo()
    {
      // The ledger is one client preference, kept as JSON under its key.
      var ledgerPreference = await _clientPreferencesRepository
        .Get<string>(ClientPreferencesKeys.InboxCampaignsLedger);
      // A missing preference, a null value or a JSON null all lead to a new, empty ledger below.
      var ledgerPo = ledgerPreference?.Value == null
        ? null
        : JsonConvert.DeserializeObject<Dictionary<Platform, Dictionary<InboxCampaignState, HashSet<long>>>>(ledgerPreference.Value);

      if (ledgerPo == null)
        ledgerPo = new Dictionary<Platform, Dictionary<InboxCampaignState, HashSet<long>>>();

      // Adds an entry for the current platform and a set for each state in ValidStates, so
      // indexing by those states finds a set. The state list comes from an object the factory
      // builds from a null campaign, so that factory has to accept null.
      if (!ledgerPo.TryGetValue(_deviceInfoService.Platform, out _))
        ledgerPo.Add(_deviceInfoService.Platform, new Dictionary<InboxCampaignState, HashSet<long>>());

      foreach (var inboxCampaignState in _inboxCampaignPOFactory(null).ValidStates)
      {
        if (!ledgerPo[_deviceInfoService.Platform].TryGetValue(inboxCampaignState, out _))
          ledgerPo[_deviceInfoService.Platform].Add(inboxCampaignState, new HashSet<long>());
      }

      return ledgerPo;
    }

    private async Task<Dictionary<InboxCampaignState, HashSet<long>>> GetInboxCampaignPlatformLedger()
    {
      var ledgerPo = await GetInboxCampaignLedgerPo();
      // Entries for other platforms are loaded but only this platform's map is returned.
      return ledgerPo[_deviceInfoService.Platform];
    }

    private static void MarkAsRead(
      Dictionary<InboxCampaignState, HashSet<long>> platformLedger,
      long campaignId
    )
    {
      platformLedger[InboxCampaignState.UnRead].Remove(campaignId);
      platformLedger[InboxCampaignState.Read].Add(campaignId);
    }

    private static void MarkAsDeleted(
      Dictionary<InboxCampaignState, HashSet<long>> platformLedger,
      long campaignId
    )
    {
      platformLedger[InboxCampaignState.UnRead].Remove(campaignId);
      platformLedger[InboxCampaignState.Read].Remove(campaignId);
      platformLedger[InboxCampaignState.Deleted].Add(campaignId);
    }

    private static void RemoveIdFromOtherStates(InboxCampaignState state, ref (
      Dictionary<InboxCampaignState, HashSet<long>> platformLedger,
      IInboxCampaignPO po
      ) results)
    {
      var validStates = results.po.ValidStates;
      var otherStates = validStates.Where(p => p != state);

      foreach (var otherState in otherStates)
        results.platformLedger[otherState].Remove(results.po.CampaignId);
    }
  }
}
