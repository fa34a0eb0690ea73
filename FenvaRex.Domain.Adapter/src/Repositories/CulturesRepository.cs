using System.Globalization;
using System.Linq;
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// The culture of the server's culture list that the device's language matches (the exact
    /// culture, else its language, else the list's first), picked once it is first asked for and held
    /// until cleared; the first one picked stays the initial culture. Before the list is loaded the
    /// device's own culture is the code.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class CulturesRepository : ICulturesRepository
    {
        private readonly ICulturesLocalStorage _culturesLocalStorage;
        private ApiCultureLookupDTO _culture;
        private int? _initialCultureId;

        public CulturesRepository(ICulturesLocalStorage culturesLocalStorage)
        {
            _culturesLocalStorage = culturesLocalStorage;
        }

        public int CultureId => Culture?.Id ?? 0;

        public string CultureCode => Culture?.Code ?? CultureInfo.CurrentUICulture.Name;

        public CultureInfo CultureInfo => CultureInfo.GetCultureInfo(CultureCode);

        public int InitialCultureId => _initialCultureId ?? CultureId;

        public void Clear() => _culture = null;

        private ApiCultureLookupDTO Culture
        {
            get
            {
                if (_culture != null) return _culture;
                var device = CultureInfo.CurrentUICulture;
                var cultures = _culturesLocalStorage.GetAll();
                _culture = cultures.FirstOrDefault(c => c.Code == device.Name)
                    ?? cultures.FirstOrDefault(c => c.Code?.Split('-')[0] == device.TwoLetterISOLanguageName)
                    ?? cultures.FirstOrDefault();
                _initialCultureId ??= _culture?.Id;
                return _culture;
            }
        }
    }
}
