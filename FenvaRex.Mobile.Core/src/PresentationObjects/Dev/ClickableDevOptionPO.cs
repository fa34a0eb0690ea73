/*
 * Represents a tappable row on a developer options screen, carrying a title, a nested flag and the
 * async command run on click. All three are fixed at construction.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.Dev
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
    using MvvmCross.Commands;

    public class ClickableDevOptionPO : POBase, IClickableDevOptionPO
    {
        private readonly string key;
        private readonly bool isNested;
        private readonly IMvxAsyncCommand clickCommand;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClickableDevOptionPO(string key, bool isNested, IMvxAsyncCommand clickCommand)
        {
            this.key = key;
            this.isNested = isNested;
            this.clickCommand = clickCommand;
        }

        /// <summary>
        /// The title shown is the key passed to the constructor.
        /// </summary>
        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => key;
        }

        public bool IsNested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => isNested;
        }

        public IMvxAsyncCommand ClickCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => clickCommand;
        }

        /// <summary>
        /// Raises a change notice for every property at once so bound views re-read all of them.
        /// The values themselves stay the same, since every field is readonly.
        /// </summary>
        public void RefreshDetails() => RaiseAllPropertiesChanged();
    }
}
