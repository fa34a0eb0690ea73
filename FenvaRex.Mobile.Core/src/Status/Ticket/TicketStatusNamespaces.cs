// TradeAction names these namespaces; nothing in this tree is declared in them yet.
namespace FenvaRex.Mobile.Core.Status.Ticket.Interfaces.ChangeErrors
{
}

namespace FenvaRex.Mobile.Core.Services.Factories
{
}

namespace FenvaRex.Mobile.Core.Services.Transactions
{
}

namespace FenvaRex.Mobile.Core.Services.Tracking.Events
{
}
