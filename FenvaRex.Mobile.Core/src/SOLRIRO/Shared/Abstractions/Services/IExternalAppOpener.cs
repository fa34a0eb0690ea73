/*
 * Checks whether a store link yields an application id, and opens the app or its store page from
 * that link.
 */
namespace SOLRIRO.Shared.Abstractions.Services
{
    public interface IExternalAppOpener
    {
        bool CanExtractApplicationId(string storeLink);

        void OpenAppOrStore(string storeLink);
    }
}
