namespace FenvaRex.Mobile.Core.Helpers
{
    /// <summary>
    /// Receives a value read out of a navigation request.
    /// </summary>
    public class ValueHolder<T>
    {
        public T Value { get; set; }
    }
}
