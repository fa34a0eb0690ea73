namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ICheckIfFirstRunService
    {
        /// <summary>
        /// True on the app's first run on this device.
        /// </summary>
        bool IsFirstRun();
    }
}
