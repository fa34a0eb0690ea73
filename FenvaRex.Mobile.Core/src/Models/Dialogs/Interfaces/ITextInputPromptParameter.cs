/*
 * Extends IInputPromptParameter with the settings of a text prompt: placeholder, prompt text,
 * maximum length, whether an empty field is allowed, and a Regex pattern.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace FenvaRex.Mobile.Core.Models.Dialogs.Interfaces
{
    public interface ITextInputPromptParameter : IInputPromptParameter
    {
        [UiMethod(UiThreadUsage.NotApplicable)]
        string Placeholder { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// A plain int with no range set here, so how zero or negative values behave is left to
        /// implementers and consumers.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        int PromptMaxLength { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.NotApplicable)]
        string Prompt { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.NotApplicable)]
        bool AllowsEmptyField { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// This is a Regex instance rather than a pattern string, so consumers call its matching
        /// methods directly.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        Regex Pattern { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
