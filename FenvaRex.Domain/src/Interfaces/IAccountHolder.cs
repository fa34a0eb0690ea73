/*
 * Identifies an account holder by legal party ID and name.
 */
namespace FenvaRex.Domain.Interfaces
{
    public interface IAccountHolder
    {
        int LegalPartyId { get; }
        string Name { get; }
    }
}
