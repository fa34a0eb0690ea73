/*
 * Names three sources of login action parameters: user, settings and login with session.
 */
namespace FenvaRex.Mobile.Core.Actions.Login.Parameters
{
    public enum LogInActionParametersSource
    {
        User,
        Settings,
        LoginWithSession,
    }
}
