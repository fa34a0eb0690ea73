/*
 * Builds an IActionSheet through a fluent chain. Each read of Builder makes a new builder that
 * owns one fresh sheet. Every public method changes that sheet through Set and returns the same
 * builder. Create hands back the sheet object itself, so later calls on that builder still change
 * a sheet that was already returned.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.ViewModels;

namespace FenvaRex.Mobile.Core.Common
{
    public class ActionSheetBuilder : IActionSheetBuilder
    {
        /// <summary>
        /// Created once per builder in the constructor, and every chained call writes into this one
        /// instance.
        /// </summary>
        private readonly IActionSheet _actionSheet;

        /// <summary>
        /// The constructor is private, so instances can only be made through the static Builder
        /// property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ActionSheetBuilder()
        {
            _actionSheet = new ActionSheet();
        }

        /// <summary>
        /// Static, so every call site goes through this single entry point to start building an
        /// action sheet.
        /// </summary>
        public static IActionSheetBuilder Builder
        {
            // Each read makes a new builder, so two reads never share a sheet.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new ActionSheetBuilder();
        }

        public IActionSheetBuilder AddTitle(string title) => Set(() => _actionSheet.Title = title);

        /// <summary>
        /// This overload sets TitleFormatted, not Title, so calling both overloads leaves both
        /// properties set.
        /// </summary>
        public IActionSheetBuilder AddTitle(FormattedText title) => Set(() => _actionSheet.TitleFormatted = title);

        public IActionSheetBuilder AddMessage(string message) => Set(() => _actionSheet.Message = message);

        public IActionSheetBuilder AddAccessibilityIdentifier(string id) => Set(() => _actionSheet.AccessibilityIdentifier = id);

        /// <summary>
        /// Duplicate indexes are not checked, and options are kept in the order they are added.
        /// </summary>
        public IActionSheetBuilder AddOption(int index, string text, string colorConstant = "defaultActionSheetTitleColor") =>
            Set(() => _actionSheet.Options.Add(new ActionSheetOption(index, text, colorConstant)));

        /// <summary>
        /// Appends the given options in array order, and an explicit null array makes List.AddRange
        /// throw.
        /// </summary>
        public IActionSheetBuilder AddOption(params ActionSheetOption[] options) => Set(() => _actionSheet.Options.AddRange(options));

        public IActionSheetBuilder DisplayAsAlert(bool displayAsAlert) => Set(() => _actionSheet.DisplayAsAlert = displayAsAlert);

        public IActionSheetBuilder ShowCancelButton(bool showCancelButton) => Set(() => _actionSheet.ShowCancel = showCancelButton);

        /// <summary>
        /// Cancelling stays on unless this is called, because IsCancelable starts as true.
        /// </summary>
        public IActionSheetBuilder DisableCancelling() => Set(() => _actionSheet.IsCancelable = false);

        public IActionSheet Create() => _actionSheet;

        /// <summary>
        /// Runs the setter at once and then returns this, which is what lets every public method
        /// chain.
        /// </summary>
        private IActionSheetBuilder Set(System.Action set)
        {
            set();
            return this;
        }

        private class ActionSheet : IActionSheet
        {
            public string AccessibilityIdentifier { get; set; }
            public string Title { get; set; }
            public FormattedText TitleFormatted { get; set; }
            public string Message { get; set; }
            public bool ShowCancel { get; set; }
            public bool DisplayAsAlert { get; set; }
            /// <summary>
            /// Defaults to true, while ShowCancel and DisplayAsAlert start as false.
            /// </summary>
            public bool IsCancelable { get; set; } = true;
            public System.Collections.Generic.List<IActionSheetOption> Options { get; } = new System.Collections.Generic.List<IActionSheetOption>();
        }
    }
}
