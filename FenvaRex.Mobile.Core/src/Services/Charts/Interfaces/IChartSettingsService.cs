namespace FenvaRex.Mobile.Core.Services.Charts.Interfaces
{
    /// <summary>
    /// The user's chart settings.
    /// </summary>
    public interface IChartSettingsService
    {
        void Init();
    }
}
