/*
 * Immutable pairing of a legal party id with a name, set once in the constructor and exposed
 * read-only through IAccountHolder.
 */
using FenvaRex.Domain.Interfaces;

namespace FenvaRex.Domain.Models
{
    public class AccountHolder : IAccountHolder
    {
        private readonly int _legalPartyId;
        private readonly string _name;

        public AccountHolder(int legalPartyId, string name)
        {
            _legalPartyId = legalPartyId;
            _name = name;
        }

        public int LegalPartyId => _legalPartyId;

        public string Name => _name;
    }
}
