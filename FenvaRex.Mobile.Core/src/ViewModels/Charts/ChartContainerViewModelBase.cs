using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.Chart;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Charts
{
    /// <summary>
    /// Base of the screens that show their market's chart: the chart panel (made by the factory,
    /// handed in or injected), its market chart, and the chart's visibility that the user toggles.
    /// </summary>
    public abstract class ChartContainerViewModelBase<TParam> : ViewModelBase<TParam>, IChartContainerViewModelBase,
        IInjector<IChartContainerPOFactory>
    {
        private bool _chartVisible;
        private bool _changeChartVisibilityCanExecute = true;
        private IMvxCommand _changeChartVisibility;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ChartContainerViewModelBase()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ChartContainerViewModelBase(IChartContainerPOFactory chartContainerPOFactory)
        {
            ChartContainerPO = chartContainerPOFactory.Create();
        }

        public ChartContainerPO ChartContainerPO { get; private set; }

        public MarketChartViewModel MarketChartViewModel => ChartContainerPO?.MarketChartViewModel;

        /// <summary>
        /// Whether the screen offers its chart at all; subclasses narrow it.
        /// </summary>
        public virtual bool ChartHookVisible => ChartContainerPO != null;

        public bool ChartVisible
        {
            get => _chartVisible;
            set => SetProperty(ref _chartVisible, value);
        }

        /// <summary>
        /// The head turns it off while it animates the chart in or out.
        /// </summary>
        public bool ChangeChartVisibilityCanExecute
        {
            get => _changeChartVisibilityCanExecute;
            set
            {
                _changeChartVisibilityCanExecute = value;
                ChangeChartVisibility.RaiseCanExecuteChanged();
            }
        }

        public IMvxCommand ChangeChartVisibility => _changeChartVisibility ??= new MvxCommand(
            () => ChartVisible = !ChartVisible,
            () => ChangeChartVisibilityCanExecute && ChartHookVisible);

        protected virtual ChartSize ChartSize => ChartSize.Full;

        void IInjector<IChartContainerPOFactory>.Inject(IChartContainerPOFactory service)
        {
            ChartContainerPO ??= service.Create();
        }
    }
}
