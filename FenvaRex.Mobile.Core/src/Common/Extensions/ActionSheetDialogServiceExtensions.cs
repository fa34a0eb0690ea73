using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Common.Extensions
{
    /// <summary>
    /// Shows an action sheet of given options and hands the picked one (null when cancelled) to a callback;
    /// the tag is what the caller shows the sheet for, which no dialog of this tree displays.
    /// </summary>
    public static class ActionSheetDialogServiceExtensions
    {
        public static async Task ShowActionSheetAsync(this IDialogService dialogService, string title, IList<IActionSheetOption> options,
                                                      Func<IActionSheetOption, Task> optionTapped, object tag)
        {
            var builder = ActionSheetBuilder.Builder.AddTitle(title).ShowCancelButton(true);
            foreach (var option in options)
                builder.AddOption(option.Id, option.Title);
            var picked = await dialogService.ShowActionSheet(builder.Create()).ConfigureAwait(false);
            await optionTapped(picked).ConfigureAwait(false);
        }
    }
}
