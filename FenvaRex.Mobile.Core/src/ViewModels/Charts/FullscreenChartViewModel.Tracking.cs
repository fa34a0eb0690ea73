using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Charts
{
    public partial class FullscreenChartViewModel : IInjector<IOpenMiniTradeTicketAction>
    {
        /// <summary>
        /// Opens the chart's ticket on a segment; it acts on this screen.
        /// </summary>
        public IOpenMiniTradeTicketAction OpenMiniTradeTicketAction { get; private set; }

        public void Inject(IOpenMiniTradeTicketAction service)
        {
            OpenMiniTradeTicketAction = service.AttachDataContext(this);
        }

        public string InstrumentName => Market?.Name;

        /// <summary>
        /// The chart keeps no frequency in this tree, so none is reported.
        /// </summary>
        public string Frequency => null;

        public string AccType => _userRepository.TryGetUser(out IUser user) ? user.UserType.ToString() : null;

        /// <summary>
        /// The adapter feeds this screen's chart with its market's positions and orders.
        /// </summary>
        public override void ViewStart()
        {
            base.ViewStart();
            _chartDataAdapter.SetChart(MarketChartViewModel);
            _chartDataAdapter.ScheduleChartUpdate();
        }
    }
}
