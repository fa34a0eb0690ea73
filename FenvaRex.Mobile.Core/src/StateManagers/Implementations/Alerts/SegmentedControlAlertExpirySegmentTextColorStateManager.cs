/*
 * Text colors for alert-expiry segmented controls: the selected segment gets the active segmented
 * text color and the others get the inactive one.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Implementations.Transactions;

namespace FenvaRex.Mobile.Core.StateManagers.Implementations.Alerts;

public class SegmentedControlAlertExpirySegmentTextColorStateManager(IThemeRepository themeRepository)
    : SegmentedControlTextColorStateManagerBase<AlertExpiry>(themeRepository);
