using System;

namespace FenvaRex.Mobile.Core.Services.AppInsights.Interfaces
{
    /// <summary>
    /// Records how long tracked methods took.
    /// </summary>
    public interface IMethodsInfoService
    {
        void Track(string senderUniqueName, string methodName, TimeSpan elapsed);

        /// <summary>
        /// Tracked entries are kept only while this is on.
        /// </summary>
        bool IsTrackingEnabled { get; set; }

        /// <summary>
        /// Writes the kept entries to the insights file.
        /// </summary>
        System.Threading.Tasks.Task WriteToFile();
    }
}
