/*
 * Describes a toggleable row in the developer options list: a title taken from the key, an enabled
 * flag and a nested flag. These are set once at construction, along with a change action of type
 * Action<bool>.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.Dev
{
    using System;
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
    using MvvmCross.Commands;

    public class SelectableDevOptionPO : POBase, ISelectableDevOptionPO
    {
        private readonly Action<bool> _changeAction;

        /// <summary>
        /// Holds the enabled state passed in; IsEnabled reads it directly.
        /// </summary>
        private bool _isEnabled;
        private readonly bool isNested;
        private readonly string key;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelectableDevOptionPO(string key, bool isEnabled, bool isNested, Action<bool> changeAction)
        {
            this.key = key;
            _isEnabled = isEnabled;
            this.isNested = isNested;
            _changeAction = changeAction;
        }

        public bool IsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._isEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { }
        }

        public bool IsNested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => isNested;
        }

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => key;
        }

        /// <summary>
        /// Raises change notices for every property so a bound list cell re-reads the title,
        /// enabled and nested state together.
        /// </summary>
        public void RefreshDetails() => RaiseAllPropertiesChanged();
    }
}
