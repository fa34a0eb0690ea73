using System;

namespace FenvaRex.Mobile.Core.Services.AppInsights.Interfaces
{
    /// <summary>
    /// Records how long tracked methods took.
    /// </summary>
    public interface IMethodsInfoService
    {
        void Track(string senderUniqueName, string methodName, TimeSpan elapsed);
    }
}
