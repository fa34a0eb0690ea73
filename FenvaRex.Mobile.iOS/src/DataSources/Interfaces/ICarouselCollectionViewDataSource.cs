/*
 * Declares one settable integer count, RealCount, for implementing data sources.
 */
namespace FenvaRex.Mobile.iOS.DataSources.Interfaces
{
    public interface ICarouselCollectionViewDataSource
    {
        int RealCount { get; set; }
    }
}
