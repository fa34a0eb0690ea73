/*
 * Static class holding a private margin level of 200, named for zero funds.
 */
using FenvaRex.Domain.Models;

namespace FenvaRex.Domain.Extensions
{
    public static class MarginExtensions
    {
        const int MarginLevelForZeroFunds = 200;
    }
}
