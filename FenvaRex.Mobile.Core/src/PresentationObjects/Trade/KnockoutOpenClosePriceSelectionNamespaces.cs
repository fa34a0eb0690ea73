// KnockoutOpenClosePriceSelectionPO names this namespace; nothing in this tree is declared in it yet.
namespace FenvaRex.Mobile.Core.ServiceAdapters.Factories.Interfaces
{
}
