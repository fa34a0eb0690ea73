/*
 * Holds a progress bar's height and bar colors, with int.MinValue meaning no height and
 * "clearColor" as the default color key; the Is... properties report whether each per-state color
 * dictionary exists and has entries.
 */
using System.Collections.Generic;
using System.Linq;

namespace FenvaRex.Mobile.Core.Schemes.PercentageProgressBar;

public class ProgressBarScheme
{
    public int Height { get; set; } = int.MinValue;

    public string BarForegroundColor { get; set; } = "clearColor";

    public string BarBackgroundColor { get; set; } = "clearColor";

    public Dictionary<int, string> StatefulForegroundColor { get; set; }

    public Dictionary<int, string> StatefulBackgroundColor { get; set; }

    public bool IsForegroundColorStateSupported => StatefulForegroundColor?.Any() ?? false;

    public bool IsBackgroundColorStateSupported => StatefulBackgroundColor?.Any() ?? false;
}
