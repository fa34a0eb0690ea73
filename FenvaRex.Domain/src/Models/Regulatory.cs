/*
 * Holds three regulatory facts about a client account: the MiFID regulator flag, whether PIIS is
 * provided, and the account creation date. The constructor sets all three, and the getters only
 * return them, so an instance never changes after it is built.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    public class Regulatory : IRegulatory
    {
        private readonly bool _isMiFIDRegulator;
        private readonly bool _isPIISProvided;
        private readonly DateTime _clientAccountCreationDate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Regulatory(bool isMiFidRegulator, bool isPiisProvided, DateTime clientAccountCreationDate)
        {
            this._isMiFIDRegulator = isMiFidRegulator;
            this._isPIISProvided = isPiisProvided;
            this._clientAccountCreationDate = clientAccountCreationDate;
        }

        public bool IsMiFIDRegulator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._isMiFIDRegulator;
            }
        }

        public bool IsPiisProvided
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._isPIISProvided;
            }
        }

        public DateTime ClientAccountCreationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._clientAccountCreationDate;
            }
        }
    }
}
