/*
 * Pairs a client account id with a flag saying whether that account accepts new business, exposed
 * through IRestrictions. Both values are fixed by the constructor and returned unchanged by the
 * getters.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    public class Restrictions : IRestrictions
    {
        private readonly long _clientAccountId;
        private readonly bool _acceptNewBusiness;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Restrictions(long clientAccountId, bool acceptNewBusiness)
        {
            this._clientAccountId = clientAccountId;
            this._acceptNewBusiness = acceptNewBusiness;
        }

        public long ClientAccountId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._clientAccountId;
            }
        }

        public bool AcceptNewBusiness
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._acceptNewBusiness;
            }
        }
    }
}
