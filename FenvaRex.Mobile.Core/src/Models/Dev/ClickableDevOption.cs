/*
 * Carries a dev option's key and nesting flag, passed on to DevOptionBase, together with an async
 * command that it exposes unchanged as the option's click action.
 */
using FenvaRex.Mobile.Core.Models.Dev.Base;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    public class ClickableDevOption : DevOptionBase, IClickableDevOption
    {
        private readonly IMvxAsyncCommand _clickCommand;

        public ClickableDevOption(string key, IMvxAsyncCommand clickCommand, bool isNested = false) : base(key,
            isNested)
        {
            _clickCommand = clickCommand;
        }

        public IMvxAsyncCommand ClickCommand => _clickCommand;
    }
}
