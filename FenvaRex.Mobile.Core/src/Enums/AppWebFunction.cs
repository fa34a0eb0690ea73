namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// The app's functions a web page calls by name.
    /// </summary>
    public static class AppWebFunction
    {
        public enum Methods
        {
            UpdateMarketInfo
        }
    }
}
