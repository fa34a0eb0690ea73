/*
 * Builds the query parameters for a link to an external charting service. They are recomputed on
 * each read: the logged-on user name, an expiry three days ahead as a Unix timestamp, an MD5 hash
 * of name, key and expiry, the account type value, and a broker id chosen from the account
 * segregation level.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.WebLinks.Abstractions;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Models.WebLinks
{
    public class AutochartistLink : AdvancedWebLinkBase
    {
        private const int FxCfdBrokerId = 87;
        private const int FxBrokerId = 36;
        private const int ValidForDays = 3;
        private readonly int _accountTypeValue;
        private readonly string _autochartistKey;
        private readonly IUserRepository _userRepository;

        public AutochartistLink(string title, Func<string> linkBaseGenerator, int accountTypeValue, string autochartistKey, IUserRepository userRepository)
            : base(title, linkBaseGenerator)
        {
            _accountTypeValue = accountTypeValue;
            _autochartistKey = autochartistKey;
            _userRepository = userRepository;
        }

        private static class AccountTypes
        {
            public const string Demo = "DEMO";
            public const string Test = "TEST";
            public const string Live = "LIVE";
        }

        protected override Dictionary<string, string> QueryParametersWithValues
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string logonUserName = _userRepository.GetLogonUserName();
                // Uses local time plus ValidForDays. The same number goes into the hash and into
                // the validfor parameter, so the two always match.
                long validFor = DateTime.Now.AddDays(ValidForDays).ToUnixTimestamp();

                // Plain concatenation in this order, with the key placed between the user name and
                // the timestamp.
                string md5 = (logonUserName + _autochartistKey + validFor).CalculateMd5Hash();

                // Only the Fx segregation level gives FxBrokerId; every other level gives
                // FxCfdBrokerId.
                int brokerId = _userRepository.GetClientAccountSegregationLevel() == AccountSegregationLevel.Fx ? FxBrokerId : FxCfdBrokerId;

                return new Dictionary<string, string>
                {
                    {"customernumber", logonUserName},
                    {"md5", md5},
                    {"validfor", validFor.ToString()},
                    {"accounttype", _accountTypeValue.ToString()},
                    {"brokerid", brokerId.ToString()}
                };
            }
        }
    }
}
