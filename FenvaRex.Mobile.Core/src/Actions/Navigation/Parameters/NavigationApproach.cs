namespace FenvaRex.Mobile.Core.Actions.Navigation.Parameters
{
    /// <summary>
    /// How far a closing modal takes the navigation back.
    /// </summary>
    public enum NavigationApproach
    {
        DismissCurrent,
        DismissAll
    }
}
