using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Extensions
{
    public static class ToggleStateExtensions
    {
        /// <summary>
        /// On when the condition holds, else Off.
        /// </summary>
        public static ToggleState OnIf(bool condition) => condition ? ToggleState.On : ToggleState.Off;
    }
}
