/*
 * Supplies the segmented text theme keys to the shared segmented color logic, so subclasses only
 * choose the segment type.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers.Implementations.Transactions;

public abstract class SegmentedControlTextColorStateManagerBase<TSegmentType>(IThemeRepository themeRepository) 
    : SegmentedControlColorStateManagerBase<TSegmentType>(themeRepository)
{
    protected override string ActiveColorString => "segmentedTextActiveColor";
    protected override string InactiveColorString => "segmentedTextInactiveColor";
}
