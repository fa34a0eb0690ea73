/*
 * Closed set of venue kinds, either V1 or V2 with its market type; the private constructor stops
 * any other subclass.
 */
using System;

namespace FenvaRex.Domain.Enums;

public abstract record MarketVenue
{
    private MarketVenue()
    {
    }

    public sealed record V1 : MarketVenue;
    
    public sealed record V2(V2MarketType Type) : MarketVenue;
}
