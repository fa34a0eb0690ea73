/*
 * Clock abstraction that DateTimeProvider reads from and SetImplementation replaces.
 */
using System;

namespace SOLRIRO.FenvaRex.Common.Providers.Interfaces
{
    public interface IDateTime
    {
        DateTime Now
        {
            get;
        }

        DateTime UtcNow
        {
            get;
        }

        DateTime Today
        {
            get;
        }
    }
}
