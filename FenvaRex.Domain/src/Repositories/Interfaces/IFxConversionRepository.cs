/*
 * Declares an FX rate lookup between two currency ids for a Direction, returning a nullable
 * decimal.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IFxConversionRepository
    {
        decimal? Find(int fromCurrencyId, int toCurrencyId, Direction direction);
    }
}
