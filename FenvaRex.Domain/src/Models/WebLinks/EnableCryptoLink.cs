/*
 * Builds a link whose query carries the user's first NFT id, client account id and authentication
 * cookie id. All three are read from the user repository each time Url is read.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.WebLinks.Abstractions;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Models.WebLinks {

	public class EnableCryptoLink: AdvancedWebLinkBase {
		private readonly IUserRepository _userRepository;

		public EnableCryptoLink(string title, System.Func<string> linkBaseGenerator, IUserRepository userRepository) : base(title, linkBaseGenerator) {
			_userRepository = userRepository;
		}

		protected override Dictionary<string, string> QueryParametersWithValues {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                // Example: "12,34" sends "12", and "12" on its own also sends "12".
                var items = _userRepository.GetNftIds();
                // Only the first id of a comma-separated list is sent; a blank value sends an
                // empty string.
                var nftIds = string.IsNullOrWhiteSpace(items) ? string.Empty : items.Split(',')[0];
                string clientAccountId = _userRepository.GetClientAccountId().ToString();
                // The authentication cookie id is placed in the query, so the finished URL carries
                // it.
                string sessionId = _userRepository.GetAuthenticationCookieId();

                return new Dictionary<string, string> {
                    {"nftIds", nftIds },
                    {"clientAccountId", clientAccountId},
                    {"sessionId", sessionId }
                };
            }
        }
	}
}
