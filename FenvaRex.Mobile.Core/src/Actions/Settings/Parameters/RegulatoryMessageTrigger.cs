/*
 * Names what prompts a regulatory message: a login or an account switch.
 */
namespace FenvaRex.Mobile.Core.Actions.Settings.Parameters
{
    public enum RegulatoryMessageTrigger
    {
        Login,
        AccountSwitch
    }
}
