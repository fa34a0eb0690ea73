/*
 * Offers a developer-only action sheet for one market with two tools. One shows the market's ID
 * and the other shows its cached information as JSON. Each tool has a button that copies its text
 * to the clipboard and confirms with a snackbar. ShowOptions does nothing unless developer options
 * are visible and no sheet from this service is already open. The chosen option's delegate then
 * runs the matching private method.
 */
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using SOLRIRO.Shared.Abstractions.Dev;

namespace FenvaRex.Mobile.Core.Services;

public class QAMarketService
{
    private const int ShowMarketIdOptionId = 0;
    private const int ShowMarketInformationOptionId = 1;
    private readonly IMvxMessenger _messenger;
    private readonly IDialogService _dialogService;
    private readonly IMarketsRepository _marketsRepository;
    private readonly ICachedMarketsService _cachedMarketsService;
    private readonly IDevOptionsService _devOptionsService;

    /// <summary>
    /// Set while a sheet opened by ShowOptions is showing or its chosen action is running, so
    /// further calls return without opening another sheet.
    /// </summary>
    private bool _optionsVisible = false;
    
    public QAMarketService(
        IMvxMessenger messenger,
        IDialogService dialogService,
        IMarketsRepository marketsRepository,
        ICachedMarketsService cachedMarketsService,
        IDevOptionsService devOptionsService)
    {
        _messenger = messenger;
        _dialogService = dialogService;
        _marketsRepository = marketsRepository;
        _cachedMarketsService = cachedMarketsService;
        _devOptionsService = devOptionsService;
    }
    
    public async Task ShowOptions(MarketId marketId)
    {
        
        try
        {
            if (_optionsVisible || !_devOptionsService.DevOptionsVisible)
            {
                return;
            }
            _optionsVisible = true;
            var options = CreateActionSheetOptions(marketId);
            var actionSheet = CreateActionSheet(options);

            var selected = await _dialogService.ShowActionSheet(actionSheet);
            
            // A default result means no option was picked, so nothing runs.
            if(selected == default)
            {
                return;
            }
            
            await selected.Action();
        }
        finally
        {
            // Reset in finally so that an exception from the dialog or from the chosen action does
            // not leave the flag set and block later calls.
            _optionsVisible = false;
        }
    }

    private ActionSheetOption[] CreateActionSheetOptions(MarketId marketId)
    {
        // The option IDs come from the two constants, and each delegate captures marketId, so the
        // action applies to the market the sheet was opened for.
        return new[]
        {
            new ActionSheetOption(ShowMarketIdOptionId, "Show market id", () => ShowMarketId(marketId)), new ActionSheetOption(
                ShowMarketInformationOptionId,
                "Show MarketInformation body",
                () => ShowMarketInformation(marketId))
        };
    }

    private IActionSheet CreateActionSheet(ActionSheetOption[] options)
    {
        return ActionSheetBuilder.Builder.AddTitle("QA Market Tool").AddOption(options).ShowCancelButton().Create();
    }

    private async Task ShowMarketId(MarketId marketId)
    {
        // The repository lookup supplies the name and ID for the title, while the message shows
        // the ID that was passed in.
        var marketInformation = await _marketsRepository.GetMarketById(marketId);
        var dialog = DialogBuilder.Builder.AddFirstButton("OK").AddSecondButton("Copy to clipboard")
            .AddTitle($"{marketInformation.Name} ({marketInformation.Id})")
            .AddMessage($"Market ID: {marketId}").Create();
        var dialogResult = await _dialogService.ShowDialog(dialog);

        // The second button is "Copy to clipboard". Any other result just closes the dialog.
        if (dialogResult.Option == DialogOption.Second)
        {
            await Clipboard.SetTextAsync($"{marketId}");
            ShowSnackbar("Market Id copied to the clipboard!");
        }
    }

    private async Task ShowMarketInformation(MarketId marketId)
    {
        // Reads only the cache and takes the first match. A market missing from the cache ends
        // silently without a dialog.
        var marketInformation = _cachedMarketsService.GetCachedMarketsByIds(marketId).FirstOrDefault();

        if (marketInformation == null)
        {
            return;
        }

        // The DTO is serialized with indentation so the dialog shows readable JSON. This same
        // string is what gets copied.
        var marketInformationJson = JsonConvert.SerializeObject(marketInformation.MarketInformationDTO, Formatting.Indented);

        var dialog = DialogBuilder.Builder.AddFirstButton("OK").AddSecondButton("Copy to clipboard")
            .AddTitle($"{marketInformation.MarketInformationDTO.Name} ({marketInformation.MarketInformationDTO.MarketId})")
            .AddMessage(marketInformationJson).Create();
        
        var dialogResult = await _dialogService.ShowDialog(dialog);

        if (dialogResult.Option == DialogOption.Second)
        {
            await Clipboard.SetTextAsync(marketInformationJson);
            ShowSnackbar("Market information copied to the clipboard!");
        }
    }

    private void ShowSnackbar(string message)
    {
        // A new GUID gives each snackbar a distinct key. The snackbar uses the confirmation style,
        // expires after three seconds, and is shown by publishing it on the messenger.
        var payload = new SnackbarPayload
        {
            Key = Guid.NewGuid().ToString(),
            Message = message,
            ExpiresIn = TimeSpan.FromSeconds(3),
            SnackbarStyle = SnackbarStyle.Confirmation,
        };

        _messenger.Publish(SnackbarMessage.ShowSnackbar(this, payload));
    }
}
