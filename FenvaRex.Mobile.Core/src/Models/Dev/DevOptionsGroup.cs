using FenvaRex.Mobile.Core.Models.Dev.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// Several nested developer options shown together as one (untitled) menu entry: tapped, it
    /// lists them, and the one picked lists its own options.
    /// </summary>
    public class DevOptionsGroup : ClickableDevOption
    {
        public DevOptionsGroup(params NestedDevOption[] options) : base(string.Empty, new MvxAsyncCommand(async () =>
        {
            if (await NestedDevOption.PickAsync(string.Empty, System.Linq.Enumerable.Select(options, option => option.Key)) is { } picked)
                await options[picked].ClickCommand.ExecuteAsync();
        }))
        {
        }

        public IDevOption AsDevOption() => this;
    }
}
