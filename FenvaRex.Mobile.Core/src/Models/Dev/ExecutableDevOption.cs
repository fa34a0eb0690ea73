/*
 * Turns either a ready command or a set of services into a tappable developer menu entry. With the
 * services, it builds its own command that lists every environment value and switches the
 * configuration to the one picked.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using MvvmCross.Commands;
using System;
using System.Linq;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// Developer menu entry that runs a command when tapped; the environment entry asks which
    /// environment to switch to.
    /// </summary>
    public class ExecutableDevOption : ClickableDevOption
    {
        public ExecutableDevOption(IMvxAsyncCommand command, string key) : base(key, command)
        {
        }

        public ExecutableDevOption(ChangeEnvironmentDevOptionParams parameters, string key) : base(key, new MvxAsyncCommand(async () =>
        {
            var environments = Enum.GetValues<Config.EnvironmentConfig.EnvironmentType>();
            var builder = ActionSheetBuilder.Builder.AddTitle(key).ShowCancelButton(true);
            for (var i = 0; i < environments.Length; i++)
            {
                // Each option's id is its index in environments, so the id that comes back indexes
                // the same array.
                builder.AddOption(i, environments[i].ToString());
            }
            var selected = await parameters.DialogService.ShowActionSheet(builder.Create());
            // A default result means the sheet was cancelled, so the environment is left
            // unchanged.
            if (selected == default)
            {
                return;
            }
            parameters.ConfigService.FenvaRexEnvironment = environments[selected.Id];
            // The configuration is re-read after the assignment so that it follows the new
            // environment.
            parameters.ConfigService.ReadConfiguration();
        }))
        {
        }
    }
}
