namespace FenvaRex.Mobile.Core.Actions.Common.Interfaces
{
    /// <summary>
    /// The parameter a navigation is prepared with, set when the navigation runs.
    /// </summary>
    public class NavigationParamsHolder<TParameter>
    {
        public TParameter Params { get; set; }
    }
}
