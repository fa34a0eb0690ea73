/*
 * Declares a single asynchronous read that returns countries as ICountry items.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface ICountriesRepository
    {
        Task<IEnumerable<ICountry>> GetCountries();
    }
}
