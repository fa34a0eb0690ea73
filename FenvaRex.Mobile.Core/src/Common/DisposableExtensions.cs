namespace FenvaRex.Mobile.Core.Common
{
    public static class DisposableExtensions
    {
        /// <summary>
        /// Disposes the object if it is disposable; any other object is left as it is.
        /// </summary>
        public static void SafeDispose(this object value) => (value as IDisposable)?.Dispose();
    }
}
