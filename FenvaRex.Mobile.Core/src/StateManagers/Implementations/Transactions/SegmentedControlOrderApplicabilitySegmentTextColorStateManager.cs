/*
 * Text colors for order-applicability segmented controls, using the active color for the selected
 * segment.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers.Implementations.Transactions;

public class SegmentedControlOrderApplicabilitySegmentTextColorStateManager(IThemeRepository themeRepository) 
    : SegmentedControlTextColorStateManagerBase<OrderApplicability>(themeRepository);
