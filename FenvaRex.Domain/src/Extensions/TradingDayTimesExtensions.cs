/*
 * Static class meant to hold trading day time extensions; it has none.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Domain.Extensions
{
    public static class TradingDayTimesExtensions
    {
    }
}
