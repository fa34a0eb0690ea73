/*
 * Background colors for stop-loss-type segmented controls, using the active color for the selected
 * segment.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers.Implementations.Transactions;

public class SegmentedControlStopLossSegmentBackgroundColorStateManager(IThemeRepository themeRepository)
    : SegmentedControlBackgroundColorStateManagerBase<StopLossType>(themeRepository);
