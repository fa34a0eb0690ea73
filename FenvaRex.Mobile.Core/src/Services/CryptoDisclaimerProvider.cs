/*
 * Loads the disclaimer content for a crypto user and exposes it through three properties that stay
 * null until Initialize finds data. Initialize clears first and stops if no crypto user is logged
 * in. Otherwise it reads two items from the interesting-items plugin, maps the structured
 * disclaimer to a presentation object, and wraps its full disclosure in an HTML page. Clear can
 * also be called on its own to drop all three values.
 */
using System.Text;
using MapsterMapper;
using FenvaRex.Domain.Adapter.Extensions;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.Shared.Abstractions.PresentationObjects;
using SOLRIRO.Shared.Abstractions.Providers;

namespace FenvaRex.Mobile.Core.Services;

  public class CryptoDisclaimerProvider : ICryptoDisclaimerProvider
    {
        private readonly IInterestingItemsPlugin _interestingItemsPlugin;
        private readonly IMapper _mapper;
        private readonly IUserRepository _userRepository;

        public CryptoDisclaimerProvider(
            IInterestingItemsPlugin interestingItemsPlugin,
            IMapper mapper,
            IUserRepository userRepository)
        {
            _interestingItemsPlugin = interestingItemsPlugin;
            _mapper = mapper;
            _userRepository = userRepository;
        }

        public string FullDisclosureHtml { get; private set; }

        public string ProceedsDisclaimer { get; private set; }

        public IZeroHashDisclaimerPO Disclaimer { get; private set; }

        public void Initialize()
        {
            // Clearing first means a skipped or partial load never leaves values from an earlier
            // call behind.
            Clear();

            if (!_userRepository.IsCryptoUserLoggedIn())
            {
                return;
            }

            var disclaimerData = _interestingItemsPlugin.GetItem<ZeroHashFullDisclaimerData>(
                "zerohash_disclaimer");

            // The proceeds text is read before the null check, so it can be set even when the
            // disclaimer item is missing.
            ProceedsDisclaimer = _interestingItemsPlugin.GetItem<string>(
                "CryptoProceedsDisclaimer");

            if (disclaimerData is null)
            {
                return;
            }

            Disclaimer = _mapper.Map<IZeroHashDisclaimerPO>(disclaimerData);
            // A null or empty disclosure leaves FullDisclosureHtml null rather than holding a page
            // with an empty body.
            FullDisclosureHtml = string.IsNullOrEmpty(disclaimerData.FullDisclosure)
                ? null
                : WrapFullDisclosure(disclaimerData.FullDisclosure);
        }

        public void Clear()
        {
            Disclaimer = null;
            ProceedsDisclaimer = null;
            FullDisclosureHtml = null;
        }

        /// <summary>
        /// Puts a head with a viewport meta tag (device width, scale fixed at 1.0, zoom disabled)
        /// before the disclosure, then appends the disclosure unchanged and closes the body
        /// element.
        /// </summary>
        private string WrapFullDisclosure(string fullDisclosure)
        {
            var html = new StringBuilder(3);
            html //
                .Append(
                    "<head><meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0, user-scalable=no\" />\n" +
                    "<style>body {{font-size: {0};color: {1};background-color: {2};}}</style></head><body>")
                .Append(fullDisclosure)
                .Append("</body>");
            return html.ToString();
        }
    }
