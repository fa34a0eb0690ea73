/*
 * A trade ticket order entry that holds only a title and a selection flag. It doesn't derive from
 * POBase, and Selected is a plain field, so changing it raises no property change notification.
 */
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public class EmptyTradeTicketOrderPO : IEmptyTradeTicketOrderPO
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly string _title;

        private bool _selected;

        /// <summary>
        /// Only the title is taken. Selected starts false, its default, until a caller sets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public EmptyTradeTicketOrderPO(string title)
        {
            _title = title;
        }

        public ILocalizationProvider LocalizationProvider { [MethodImpl(MethodImplOptions.NoInlining)] get => _localizationProvider; }

        public string Title { [MethodImpl(MethodImplOptions.NoInlining)] get => _title; }

        public bool Selected
        {
            get => _selected;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _selected = value;
        }
    }
}
