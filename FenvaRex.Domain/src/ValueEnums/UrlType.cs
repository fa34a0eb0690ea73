namespace FenvaRex.Domain.ValueEnums
{
    /// <summary>
    /// A web address the interesting items hold, under the item "{Id}Url" (e.g. PromotionsUrl).
    /// </summary>
    public class UrlType
    {
        public enum Id
        {
            Promotions
        }

        public UrlType(Id id) => Value = id;

        public Id Value { get; }

        public string InterestingItemKey => $"{Value}Url";
    }
}
