using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;

namespace SOLRIRO.Watchlists.Application.PresentationObjects
{
    /// <summary>
    /// A watchlist shown with its market rows (on the watchlists tab) or ticked (on the add-market screen).
    /// </summary>
    public class WatchlistPO : POBase, IWatchlistPO
    {
        private string _name;
        private bool _isSelected;

        public WatchlistPO(int id, string name)
        {
            Id = id;
            _name = name;
        }

        public int Id { get; }

        public string Name { get => _name; set => SetProperty(ref _name, value); }

        public ICiObservableCollection<WatchlistMarketPO> Markets { get; } = new CiObservableCollection<WatchlistMarketPO>();

        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }
    }
}
