using System;

namespace FenvaRex.Mobile.iOS.Utilities
{
    /// <summary>
    /// Holds helpers whose bodies are empty, so calling them does nothing.
    /// </summary>
    public static class Support
    {
        /// <summary>
        /// Neither action is ever invoked.
        /// </summary>
        public static void RunDependingOnHeight(Action supported, Action notSupported)
        {
        }
    }
}
