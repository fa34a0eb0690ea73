/*
 * Holds position figures for a price change by adding profit and loss, margin, a quote profit and
 * loss and a market status summary to what PriceChangeBase carries, each as a plain settable
 * property.
 */
#region using

using FenvaRex.Domain.ChangesNotifications.Base;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Models;

#endregion

namespace FenvaRex.Domain.ChangesNotifications
{
    /// <summary>
    /// The four properties only store and return what callers assign, with no defaulting and no
    /// cross-check between ProfitAndLoss and QuoteProfitAndLoss.
    /// </summary>
    public class PositionChange : PriceChangeBase, IPositionChange
    {
        private Money m_ProfitAndLoss;
        private Money m_Margin;
        private Money m_QuoteProfitAndLoss;
        private MarketStatusSummary m_MarketStatusSummary;

        public Money ProfitAndLoss
        {
            get => this.m_ProfitAndLoss;
            set => m_ProfitAndLoss = value;
        }

        public Money Margin
        {
            get => this.m_Margin;
            set => m_Margin = value;
        }

        public Money QuoteProfitAndLoss
        {
            get => this.m_QuoteProfitAndLoss;
            set => m_QuoteProfitAndLoss = value;
        }

        public MarketStatusSummary MarketStatusSummary
        {
            get => this.m_MarketStatusSummary;
            set => m_MarketStatusSummary = value;
        }
    }
}
