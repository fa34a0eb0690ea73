using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Shared empty objects for null-object models.
    /// </summary>
    internal static class ObjectsFactory
    {
        public static readonly IRegulatory Regulatory = new Regulatory(false, false, default);
    }
}
