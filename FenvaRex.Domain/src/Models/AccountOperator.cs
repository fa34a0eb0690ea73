/*
 * Immutable record of an account operator's settings: its id, flags for operator two-factor,
 * NFA-enabled client, FIFO and DMA client, and a day count for demo expiry. The constructor takes
 * the DMA flag last, after the day count, which differs from the field order, so positional
 * callers must follow that parameter order.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    public class AccountOperator : IAccountOperator
    {
        private readonly int _accountOperatorId;
        private readonly bool _is2FAEnabledAo;
        private readonly bool _isNFAEnabledClient;
        private readonly bool _isFifo;
        private readonly bool _isDmaClient;
        /// <summary>
        /// A long; nothing here checks its sign or range.
        /// </summary>
        private readonly long _daysUntilExpiryForDemo;

        public AccountOperator(
            int accountOperatorId,
            bool is2FAEnabledAo,
            bool isNFAEnabledClient,
            bool isFifo,
            long daysUntilExpiryForDemo,
            bool isDmaClient)
        {
            _accountOperatorId = accountOperatorId;
            _is2FAEnabledAo = is2FAEnabledAo;
            _isNFAEnabledClient = isNFAEnabledClient;
            _isFifo = isFifo;
            _daysUntilExpiryForDemo = daysUntilExpiryForDemo;
            _isDmaClient = isDmaClient;
        }

        public int AccountOperatorId => _accountOperatorId;

        public bool Is2FAEnabledAo => _is2FAEnabledAo;

        public bool IsNFAEnabledClient => _isNFAEnabledClient;

        public bool IsFifo => _isFifo;

        public long DaysUntilExpiryForDemo => _daysUntilExpiryForDemo;

        public bool IsDMAClient => _isDmaClient;
    }
}
