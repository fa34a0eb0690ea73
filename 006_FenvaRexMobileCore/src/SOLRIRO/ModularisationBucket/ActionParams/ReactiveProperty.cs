namespace SOLRIRO.ModularisationBucket.ActionParams
{
    /// <summary>
    /// A value a view binds to.
    /// </summary>
    public class ReactiveProperty<T>
    {
        public T Value { get; set; }
    }
}
