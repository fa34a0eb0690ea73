// PrepareMarketAnalysisAction names these namespaces; nothing in this tree is declared in them yet.
namespace FenvaRex.Mobile.Core.Models.Menu.Interfaces
{
}

namespace FenvaRex.Mobile.Core.ViewModels.MarketDetails.Extended
{
}
