using System.Drawing;
using System.Globalization;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.StateManagers;

namespace FenvaRex.Tests.MobileCore.AppSettings;

public class ThemeColorsTests
{
    /// <summary>On the loaded theme, a loss run takes the sell text colour and a profit run the buy one, from the P&amp;L colour
    /// state manager the app's container gives the cell's converter; the run without a state keeps no colour.</summary>
    [Fact]
    public void TheLoadedThemeColoursALossAndAProfitThroughTheStateManagerTheCellNames()
    {
        HostStart.Start(new ConsoleView(TextWriter.Null));
        var pnl = new FormattedText(StyledTextFactory.Create("-3.50", LabelStyle.Default, -3.5m), StyledTextFactory.Create(" GBP", LabelStyle.Default),
            StyledTextFactory.Create("+1.20", LabelStyle.Default, 1.2m));
        new FormattedTextConverter().Convert(pnl, typeof(FormattedText),
            new SingleValueParameter { StateManagerType = typeof(ProfitAndLossStateManager), StyledPropertyKey = StyledProperty.ForegroundColor },
            CultureInfo.InvariantCulture);

        Assert.Equal([Color.FromArgb(0xE2, 0x23, 0x1A).ToArgb(), 0, Color.FromArgb(0x00, 0xA6, 0x51).ToArgb()],
            pnl.StyledTexts.Select(run => run.GetStyledProperty<Color>(StyledProperty.ForegroundColor).ToArgb()));
    }
}
