/*
 * A footer row for a price alert list. It hands back the add-alert command it was built with and
 * exposes a Text property.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts
{
    public class PriceAlertFooterPO : POBase, IPriceAlertFooterPO
    {
        private readonly IMvxCommand _addPriceAlertCommand;
        private readonly string _text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertFooterPO(IMvxCommand addPriceAlertCommand)
        {
            // The readonly field keeps the same command instance for the footer's lifetime, so
            // binding to AddPriceAlertCommand always reaches the command passed in here.
            _addPriceAlertCommand = addPriceAlertCommand;
        }

        public IMvxCommand AddPriceAlertCommand => _addPriceAlertCommand;

        public string Text => _text;
    }
}
