/*
 * Carries a snapshot of one position as event data, following the same pattern as OrderV2Change.
 * Each field sits behind a plain get/set property with no checks and no derived values. Callers
 * fill it through setters, and Clone gives a shallow copy.
 */
#region using

using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

#endregion

namespace FenvaRex.Domain.ChangesNotifications
{
    /// <summary>
    /// Nullable members such as Quantity, OriginalPrice, BookCost and DateOpenedUtc keep null
    /// distinct from zero or a default date, so a reader can tell an absent figure from a real 0.
    /// </summary>
    public class PositionV2Change : EventArgs, ICloneable<PositionV2Change>, ISnapshot, IOriginAware
    {
        private int m_MarketId;
        private string m_MarketName;
        private Direction m_DirectionId;
        private decimal? m_Quantity;
        private int m_CurrencyId;
        private decimal? m_OriginalPrice;
        private decimal? m_BookCost;
        private long m_PositionId;
        private DateTime? m_DateOpenedUtc;
        private bool m_CorporateAction;
        private int m_ClientAccountId;
        private Origin m_Origin;

        public int MarketId
        {
            get => this.m_MarketId;
            set => m_MarketId = value;
        }

        public string MarketName
        {
            get => this.m_MarketName;
            set => m_MarketName = value;
        }

        public Direction DirectionId
        {
            get => this.m_DirectionId;
            set => m_DirectionId = value;
        }

        public decimal? Quantity
        {
            get => this.m_Quantity;
            set => m_Quantity = value;
        }

        public int CurrencyId
        {
            get => this.m_CurrencyId;
            set => m_CurrencyId = value;
        }

        public decimal? OriginalPrice
        {
            get => this.m_OriginalPrice;
            set => m_OriginalPrice = value;
        }

        public decimal? BookCost
        {
            get => this.m_BookCost;
            set => m_BookCost = value;
        }

        public long PositionId
        {
            get => this.m_PositionId;
            set => m_PositionId = value;
        }

        public DateTime? DateOpenedUtc
        {
            get => this.m_DateOpenedUtc;
            set => m_DateOpenedUtc = value;
        }

        public bool CorporateAction
        {
            get => this.m_CorporateAction;
            set => m_CorporateAction = value;
        }

        public int ClientAccountId
        {
            get => this.m_ClientAccountId;
            set => m_ClientAccountId = value;
        }

        public Origin Origin
        {
            get => this.m_Origin;
            set => m_Origin = value;
        }

        /// <summary>
        /// Get-only, with no initializer and no constructor here, so every instance reads false.
        /// </summary>
        public bool ShouldKeepSnapshotAlive { get; }
    
        /// <summary>
        /// MemberwiseClone copies each field directly. Setter calls on either object after cloning
        /// don't affect the other, since each property writes only its own object's field.
        /// </summary>
        public PositionV2Change Clone() => (PositionV2Change)MemberwiseClone();
    }
}
