using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.News.Interfaces
{
    /// <summary>
    /// Builds the news list of the news screen.
    /// </summary>
    public interface INewsPOFactory
    {
        INewsPO Build();
    }
}
