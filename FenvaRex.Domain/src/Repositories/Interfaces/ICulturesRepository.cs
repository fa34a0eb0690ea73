/*
 * Declares the current culture as an id, a code and a CultureInfo, alongside an initial culture id
 * and a Clear call.
 */
namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface ICulturesRepository
    {
        int CultureId { get; }
        string CultureCode { get; }

        /// <summary>
        /// The culture of CultureCode.
        /// </summary>
        System.Globalization.CultureInfo CultureInfo { get; }
        int InitialCultureId { get; }
        void Clear();
    }
}
