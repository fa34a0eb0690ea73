using Dralelia.DotNetStandard.Client;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces
{
    /// <summary>
    /// it maps a TWS UpdateEvent into a T object, and it helps to
    /// get the field of the UpdateEvent in a safely way.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IMapperBase<T> where T : class, new()
    {
        /// <summary>
        /// The schema that the mapper is designed for
        /// </summary>
        string Schema { get; }

        /// <summary>
        /// Map a IUpdateInfo for T
        /// </summary>
        /// <param name="info">The TWS event</param>
        /// <returns>T</returns>
        T Map(IUpdateInfo info);

        /// <summary>
        /// Validates in the IUpdateInfo if exists any value for this position.
        /// </summary>
        /// <param name="position">The position</param>
        /// <param name="info">The info with the data.</param>
        /// <returns>Null if there's nothing for that position, or the value as a string.</returns>
        string GetEffectiveValue(int position, IUpdateInfo info);

        /// <summary>
        /// Produces the int position that GetEffectiveValue takes. That call may return null, so
        /// check before parsing.
        /// </summary>
        int GetPosition(string propertyName);

    }
}
