/*
 * Holds one shared string constant, Source, for code that references it.
 */
namespace FenvaRex.Domain.Constants
{
    public class KvpConstants
    {
        public const string Source = "XamarinApp";
    }
}
