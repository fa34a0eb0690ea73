using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;

namespace FenvaRex.Mobile.Core.Models.FormattedText;

/// <summary>
/// A profit and loss amount, optionally followed by its percentage.
/// </summary>
public class ProfitAndLossFormattedText : FormattedText
{
    public ProfitAndLossFormattedText(string profitAndLoss, string? percentage = null)
        : base(StyledTextFactory.Create(profitAndLoss, LabelStyle.Default),
            percentage == null ? null : StyledTextFactory.Create(percentage, LabelStyle.Default))
    {
    }
}
