using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.Biometric
{
    /// <summary>
    /// The sign-in method builders' commands for a switch turned on or off: the builder runs on a switch
    /// in that state, and the switch's state afterwards is the result.
    /// </summary>
    public static class AuthMethodCommandBuilderExtensions
    {
        public static ResultCommand<bool, bool?> Build(this ISetBiometricAuthMethodCommandBuilder builder) => BuildFor(builder);

        public static ResultCommand<bool, bool?> Build(this ISetPasswordAuthMethodCommandBuilder builder) => BuildFor(builder);

        private static ResultCommand<bool, bool?> BuildFor(IAsyncGuardedDataContextCommandBuilder<IMenuSwitchItemPO> builder) =>
            new ResultCommand<bool, bool?>(async (isOn, cancellationToken) =>
            {
                var switchItem = new MenuSwitchItemPO { IsOn = isOn };
                await builder.Get(switchItem).ExecuteAsync();
                return switchItem.IsOn;
            });
    }
}
