/*
 * Stores the application info provider, user repository and device info service given to its
 * constructor; construction does nothing else and checks none of them for null.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Other
{
    public class FeedbackUriFactory : IFeedbackUriFactory
    {
        /// <summary>
        /// Readonly, so these three references are set once in the constructor and stay fixed for
        /// the factory's lifetime.
        /// </summary>
        private readonly IApplicationInfoProvider _applicationInfoProvider;
        private readonly IUserRepository _userRepository;
        private readonly IDeviceInfoService _deviceInfoService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FeedbackUriFactory(IApplicationInfoProvider applicationInfoProvider,
            IUserRepository userRepository,
            IDeviceInfoService deviceInfoService)
        {
            _applicationInfoProvider = applicationInfoProvider;
            _userRepository = userRepository;
            _deviceInfoService = deviceInfoService;
        }
    }
}
