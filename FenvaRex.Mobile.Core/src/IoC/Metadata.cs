/*
 * AutoActivated is a metadata marker whose shared instance is exposed as It.
 */
namespace FenvaRex.Mobile.Core.IoC
{
    public abstract class Metadata
    {
        public class AutoActivated : Metadata
        {
            public static readonly AutoActivated It = new AutoActivated();
        }
    }
}
