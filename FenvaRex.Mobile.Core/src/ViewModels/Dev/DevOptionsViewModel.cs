/*
 * A developer options screen. The constructor maps each of the service's AvailableOptions to an
 * IDevOptionPO, in order, into Options. While events are attached, a MainOptionChanged from the
 * service makes every entry refresh its details. OnAttachEvents and OnDetachEvents must be called
 * in pairs, so the handler is never subscribed twice or left attached.
 */
using System.Linq;
using FenvaRex.Domain.Constants;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MapsterMapper;
using MvvmCross.Commands;
using SOLRIRO.Shared.Abstractions.Dev;

namespace FenvaRex.Mobile.Core.ViewModels.Dev
{
    public class DevOptionsViewModel : ViewModelBase
    {
        private readonly IDevOptionsService _devOptionsService;
        private readonly IMapper _mapper;

        public DevOptionsViewModel(IDevOptionsService devOptionsService, IMapper mapper)
        {
            _devOptionsService = devOptionsService;
            _mapper = mapper;
            PrepareDevOptions();
        }

        public ICiObservableCollection<IDevOptionPO> Options { get; } = new CiObservableCollection<IDevOptionPO>();

        /// <summary>
        /// Subscribes the refresh handler; OnDetachEvents removes the same method group.
        /// </summary>
        public override void OnAttachEvents()
        {
            _devOptionsService.MainOptionChanged += DevOptionsServiceMainOptionChanged;
        }

        public override void OnDetachEvents()
        {
            _devOptionsService.MainOptionChanged -= DevOptionsServiceMainOptionChanged;
        }

        private void DevOptionsServiceMainOptionChanged(object sender, System.EventArgs e)
        {
            // Indexes Options by the service's count, so Options must hold at least as many
            // entries as AvailableOptions, in the same order.
            for (int i = 0; i < _devOptionsService.AvailableOptions.Count; i++)
            {
                // Null entries are skipped rather than refreshed.
                Options[i]?.RefreshDetails();
            }
        }
      
        /// <summary>
        /// Runs once, from the constructor, so the options added later to the service are not
        /// reflected here.
        /// </summary>
        private void PrepareDevOptions()
        {
            Options.AddRange(_devOptionsService.AvailableOptions.Select(_mapper.Map<IDevOptionPO>));
        }
    }
}
