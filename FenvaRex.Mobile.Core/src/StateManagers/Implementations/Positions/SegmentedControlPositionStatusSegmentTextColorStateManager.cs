/*
 * Text colors for position-status segmented controls: the selected segment gets the active
 * segmented text color and the others get the inactive one.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Implementations.Transactions;

namespace FenvaRex.Mobile.Core.StateManagers.Implementations.Positions;

public class SegmentedControlPositionStatusSegmentTextColorStateManager(IThemeRepository themeRepository)
    : SegmentedControlTextColorStateManagerBase<PositionStatus>(themeRepository)
{
}
