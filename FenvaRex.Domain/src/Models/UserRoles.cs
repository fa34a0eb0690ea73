/*
 * Holds seven role flags for a user. They are fixed in the constructor and only read afterwards.
 * Each property returns one stored flag, and nothing checks how the flags relate to each other.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models {
    /// <summary>
    /// Immutable set of role flags fixed at construction.
    /// </summary>
    public class UserRoles: IUserRoles {
        /// <summary>
        /// Fields are named ...Client, while constructor parameters and properties are named
        /// ...User. Each pair maps one to one, so argument position alone decides which role a
        /// value sets.
        /// </summary>
        private readonly bool _isNfaUser;
        private readonly bool _isMetaTraderClient;
        private readonly bool _isDMAClient;
        private readonly bool _isCashEquityClient;
        private readonly bool _isCryptoClient;
        private readonly bool _isObsatoTradingClient;
        private readonly bool _isDigitalGoldClient;

        /// <summary>
        /// The last two parameters default to false, so callers passing five flags compile
        /// unchanged and get false for both. Because all arguments are positional bools, two
        /// swapped values still compile and simply set each other's role.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserRoles(bool isNfaUser, bool isMetaTraderUser, bool isDMAUser, bool isCashEquityUser, bool isCryptoUser, bool isObsatoTradingUser = false, bool isDigitalGoldUser = false) {
            _isNfaUser = isNfaUser;
            _isMetaTraderClient = isMetaTraderUser;
            _isDMAClient = isDMAUser;
            _isCashEquityClient = isCashEquityUser;
            _isCryptoClient = isCryptoUser;
            _isObsatoTradingClient = isObsatoTradingUser;
            _isDigitalGoldClient = isDigitalGoldUser;
        }

        public bool IsNfaUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isNfaUser; }
        }

        public bool IsMetaTraderUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isMetaTraderClient; }
        }

        public bool IsDMAUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isDMAClient; }
        }

        public bool IsCashEquityUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _isCashEquityClient;
        }

        public bool IsCryptoUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _isCryptoClient;
        }

        public bool IsObsatoTradingUser => _isObsatoTradingClient;

        public bool IsDigitalGoldUser => _isDigitalGoldClient;
    }
}
