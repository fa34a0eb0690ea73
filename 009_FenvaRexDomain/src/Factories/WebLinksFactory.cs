namespace FenvaRex.Domain.Factories
{
    #region

    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Repositories.Interfaces;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    #endregion

    public class WebLinksFactory : IWebLinksFactory
    {
        /// <summary>
        /// These keys name the link and title entries read for each web link. Changing them breaks
        /// the lookup of those entries.
        /// </summary>
        private const string LinkKey = "link";

        private const string TitleKey = "title";

        private readonly ICulturesRepository _culturesRepository;

        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Takes the user and culture repositories, so links can vary by user and language.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebLinksFactory(IUserRepository userRepository, ICulturesRepository culturesRepository)
        {
        }
    }
}
