/*
 * A write-only transfer object for a signal's state change. Each property has a public setter and
 * a private getter, so outside code can fill it in but only this class can read it back. The
 * nullable members stay null when no value was set.
 */
using SOLRIRO.FenvaRex.Endpoints.Signals.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    public class SignalStateTransitionDraleliaDTO
    {
        public int SignalId { private get; set; }

        public SignalStatus? NewState { private get; set; }

        public SignalStatus? PreviousState { private get; set; }

        public SignalStatusReason? Reason { private get; set; }

        public bool Triggered { private get; set; }

        public int? MarketId { private get; set; }

        public long? Version { private get; set; }

        public bool? LongTradingIsBlocked { private get; set; }
    }
}
