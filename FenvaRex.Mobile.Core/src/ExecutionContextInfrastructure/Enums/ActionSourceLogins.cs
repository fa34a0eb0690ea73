namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums
{
    /// <summary>
    /// Which log-ins a source stands for: the log-in screen and the biometric log-in on it both
    /// run their actions with the UI log-in source.
    /// </summary>
    public static class ActionSourceLogins
    {
        extension(ActionSource)
        {
            public static bool IsBiometricLogin(ActionSource actionSource) => actionSource == ActionSource.UILogin;

            public static bool IsLoginScreenLogin(ActionSource actionSource) => actionSource == ActionSource.UILogin;
        }
    }
}
