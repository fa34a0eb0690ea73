/*
 * Shows one key-value override on a developer screen: the key, the value it is overwritten with, a
 * flag for whether an override exists, and two async commands. The constructor turns the edit and
 * remove actions into commands bound to this row's key, so the view can trigger them without
 * holding the actions.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.Dev
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
    using MvvmCross.Commands;

    public class KVPSpoofingPO : POBase, IKVPSpoofingPO
    {
        private readonly string key;
        /// <summary>
        /// Supplied by the caller, not derived from whether overwrittenValue is null or empty.
        /// </summary>
        private readonly bool hasOverwrite;
        private readonly string overwrittenValue;
        private readonly IMvxAsyncCommand clickedCommand;
        private readonly IMvxAsyncCommand removeCommand;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KVPSpoofingPO(
            string key,
            string overwrittenValue,
            bool hasOverwrite,
            IEditKVPValueAction editKVPAction,
            IRemoveKVPValueAction removeKVPValueAction)
        {
            this.key = key;
            this.overwrittenValue = overwrittenValue;
            this.hasOverwrite = hasOverwrite;
            // Each lambda captures the constructor's key argument and its action, so every tap
            // runs ExecuteGuarded for the same key for the life of this object. The returned task
            // is what MvxAsyncCommand awaits.
            this.clickedCommand = new MvxAsyncCommand(() => editKVPAction.ExecuteGuarded(key));
            this.removeCommand = new MvxAsyncCommand(() => removeKVPValueAction.ExecuteGuarded(key));
        }

        public string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.key;
        }

        public string OverwrittenValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.overwrittenValue;
        }

        public bool HasOverwrite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.hasOverwrite;
        }

        public IMvxAsyncCommand ClickedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.clickedCommand;
        }

        public IMvxAsyncCommand RemoveCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.removeCommand;
        }
    }
}
