/*
 * Checks that a text prompt's submit state follows its text: empty or non-matching text disables
 * submit, text matching the pattern enables it, and allowsEmptyField accepts empty text despite
 * the pattern.
 */
using System.Text.RegularExpressions;
using FenvaRex.Mobile.Core.Models.Dialogs.TextInputPrompt;
using FenvaRex.Mobile.Core.ViewModels.Dialogs;

namespace FenvaRex.Tests.MobileCore;

public class ViewModelsTests
{
    [Fact]
    public void TextPromptSubmitFollowsTextAndPattern()
    {
        var vm = new TextInputPromptViewModel(null);
        vm.Prepare(new TextInputPromptParameter("Name", "OK", pattern: new Regex("^[0-9]+$")));

        Assert.False(vm.CanSubmit);
        vm.SubmittedText = "12a";
        Assert.False(vm.CanSubmit);
        vm.SubmittedText = "123";
        Assert.True(vm.CanSubmit);

        vm.Prepare(new TextInputPromptParameter("Name", "OK", allowsEmptyField: true, pattern: new Regex("^[0-9]+$")));
        vm.SubmittedText = "";
        Assert.True(vm.CanSubmit);
    }
}
