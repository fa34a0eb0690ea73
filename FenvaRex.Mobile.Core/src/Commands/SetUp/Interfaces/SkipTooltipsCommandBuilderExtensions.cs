using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.SetUp.Interfaces
{
    /// <summary>
    /// The tooltips' skip command, built by name for the callers that hold on to it.
    /// </summary>
    public static class SkipTooltipsCommandBuilderExtensions
    {
        public static SkipTooltipsCommands Build(this ISkipTooltipsCommandBuilder builder) => new SkipTooltipsCommands(builder.BuildCommand());
    }

    public record SkipTooltipsCommands(IMvxAsyncCommand SkipTooltips);
}
