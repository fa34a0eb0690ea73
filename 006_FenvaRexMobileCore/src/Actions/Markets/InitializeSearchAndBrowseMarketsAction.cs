using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// Loads markets into a CiObservableCollection&lt;IPOBase&gt;. The parameter is a pair of ints,
    /// and its first part is presumably compared against DefaultTag.
    /// </summary>
    public class InitializeSearchAndBrowseMarketsAction : GuardedDataContextAction<CiObservableCollection<IPOBase>, ValueTuple<int,int>>, IInitializeSearchAndBrowseMarketsAction
    {
        /// <summary>
        /// -1 marks the default tag and matches
        /// InitializeSearchAndBrowseMarketsTagsAction.DefaultTag. Changing one without the other
        /// would make the two actions disagree on what "default" means.
        /// </summary>
        public const int DefaultTag = -1;

        private readonly IMapper _mapper;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializeSearchAndBrowseMarketsAction(
            IMarketsRepository marketsRepository,
            IDeviceInfoService deviceInfoService,
            IMapper mapper,
            IUserRepository userRepository)
        {
            // The dependencies are stored unchecked. Device info and the user repository are kept
            // alongside the markets repository and mapper.
            _marketsRepository = marketsRepository;
            _deviceInfoService = deviceInfoService;
            _mapper = mapper;
            _userRepository = userRepository;
        }

        /// <summary>
        /// This getter has no initializer, so it always returns false and the base class gives no
        /// long-operation notice.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
