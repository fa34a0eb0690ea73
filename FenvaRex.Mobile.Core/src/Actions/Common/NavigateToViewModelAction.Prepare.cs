using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Common
{
    public partial class NavigateToViewModelAction<TNavigatingToViewModel, TParameter>
    {
        /// <summary>
        /// Fills the parameter of the next <see cref="NavigateAsync"/> when it runs.
        /// </summary>
        public Action<NavigationParamsHolder<TParameter>> PrepareParamsAction { private get; set; }

        /// <summary>
        /// Opens the screen with the parameter the prepare action gives.
        /// </summary>
        public Task NavigateAsync()
        {
            var holder = new NavigationParamsHolder<TParameter>();
            PrepareParamsAction?.Invoke(holder);
            return ExecuteGuarded(holder.Params);
        }
    }
}
