using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;

namespace FenvaRex.Mobile.Core.Common
{
    public class ActionSheetBuilder : IActionSheetBuilder
    {
        private readonly IActionSheet _actionSheet;

        /// <summary>
        /// The constructor is private, so instances can only be made through the static Builder
        /// property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ActionSheetBuilder()
        {
        }

        /// <summary>
        /// Static, so every call site goes through this single entry point to start building an
        /// action sheet.
        /// </summary>
        public static IActionSheetBuilder Builder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
