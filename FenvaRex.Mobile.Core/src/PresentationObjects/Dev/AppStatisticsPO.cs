/*
 * Backs a dev-screen switch row: a fixed label, a changeable on/off state and a command that takes
 * a boolean.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.Dev
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
    using MvvmCross.Commands;

    public class AppStatisticsPO : POBase, IAppStatisticsPO
    {
        private readonly string text;
        /// <summary>
        /// Not readonly, because IsOn can be changed after construction.
        /// </summary>
        private bool isOn;
        private readonly IMvxCommand<bool> switchOnChangedCommand;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppStatisticsPO(string text, bool isOn, IMvxCommand<bool> switchOnChangedCommand)
        {
            this.text = text;
            this.isOn = isOn;
            this.switchOnChangedCommand = switchOnChangedCommand;
        }

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => text;
        }

        public bool IsOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => isOn;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref isOn, value);
        }

        public IMvxCommand<bool> SwitchOnChangedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => switchOnChangedCommand;
        }
    }
}
