using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// A developer menu entry over a list of switchable options: tapped, it lists them with their
    /// state, and the one picked is switched (its changed action runs with its new value).
    /// </summary>
    public class NestedDevOption : ClickableDevOption
    {
        public NestedDevOption(string key, IList<ISelectableDevOption> options) : base(key, new MvxAsyncCommand(async () =>
        {
            if (await PickAsync(key, options.Select(option => $"{option.Key}: {(option.IsEnabled ? "on" : "off")}")) is not { } picked)
                return;
            var option = options[picked];
            option.IsEnabled = !option.IsEnabled;
            option.ChangedAction(option.IsEnabled);
        }))
        {
        }

        /// <summary>
        /// The index of the title picked on an action sheet, or null when it is cancelled.
        /// </summary>
        internal static async Task<int?> PickAsync(string title, IEnumerable<string> titles)
        {
            var builder = ActionSheetBuilder.Builder.AddTitle(title).ShowCancelButton(true);
            foreach (var (text, i) in titles.Select((text, i) => (text, i)))
                builder.AddOption(i, text);
            var selected = await Mvx.IoCProvider.Resolve<IDialogService>().ShowActionSheet(builder.Create());
            return selected == default ? null : selected.Id;
        }
    }
}
