using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    public static class CiObservableCollectionExtensions
    {
        /// <summary>
        /// Empties a list a screen lets go of; its presentation objects stop following their events first.
        /// </summary>
        public static void Dispose<T>(this ICiObservableCollection<T> collection)
        {
            foreach (var item in collection)
            {
                (item as IPOBase)?.DetachEvents();
            }

            collection.Clear();
        }
    }
}
