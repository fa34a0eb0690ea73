/*
 * Immutable payload carrying a preference key, a boolean value and a flag for using the toggle
 * state. All three are set once in the constructor and exposed through get-only properties.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Settings.Payloads
{
    public class SaveClientPreferenceWithConfirmationActionPayload
    {
        private readonly string _key;
        private readonly bool _value;
        private readonly bool _shouldUseToggleState;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SaveClientPreferenceWithConfirmationActionPayload(string key, bool value, bool shouldUseToggleState)
        {
            // Values are stored as given, with no checks, so a null or empty key passes through to
            // whoever reads it.
            _key = key;
            _value = value;
            _shouldUseToggleState = shouldUseToggleState;
        }

        public string Key { [MethodImpl(MethodImplOptions.NoInlining)] get => _key; }

        public bool Value { [MethodImpl(MethodImplOptions.NoInlining)] get => _value; }

        public bool ShouldUseToggleState { [MethodImpl(MethodImplOptions.NoInlining)] get => _shouldUseToggleState; }

    }
}
