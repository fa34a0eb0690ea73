/*
 * Pairs a schema name with string-keyed setters, each of which writes one raw value into T.
 */
using System;
using System.Collections.Generic;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces
{
    public interface IMap<T> where T : class, new()
    {
        Dictionary<string, Action<T, object>> Map { get; }

        string Schema { get; }
    }
}
