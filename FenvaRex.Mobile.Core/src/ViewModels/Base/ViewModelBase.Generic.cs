/*
 * Generic view model base that receives a navigation parameter of type TParameter: MvvmCross
 * passes it to Prepare, which stores it in NavigationParameter for later reads.
 */
using FenvaRex.Mobile.Core.Actions.App.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Dev;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public abstract class ViewModelBase<TParameter> : ViewModelBase, IMvxViewModel<TParameter>
    {
        private TParameter _navigationParameter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ViewModelBase()
        {
        }

        /// <summary>
        /// Forwards reloadPoolsWhenReconnectedAction to the base constructor of the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ViewModelBase(IReloadPoolsWhenReconnectedAction reloadPoolsWhenReconnectedAction)
            : base(reloadPoolsWhenReconnectedAction)
        {
        }

        /// <summary>
        /// Readable by anyone, but set only by this class or its subclasses.
        /// </summary>
        public TParameter NavigationParameter
        {
            get => _navigationParameter;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                _navigationParameter = value;
            }
        }

        /// <summary>
        /// Overrides that do not call this base method leave NavigationParameter at its default
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Prepare(TParameter parameter)
        {
            NavigationParameter = parameter;
        }
    }
}
