/*
 * Supplies the segmented background theme keys to the shared segmented color logic, so subclasses
 * only choose the segment type.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers.Implementations.Transactions;

public abstract class SegmentedControlBackgroundColorStateManagerBase<TSegmentType>(IThemeRepository themeRepository) 
    : SegmentedControlColorStateManagerBase<TSegmentType>(themeRepository)
{
    protected override string ActiveColorString => "segmentedBackgroundActiveColor";
    protected override string InactiveColorString => "segmentedBackgroundInactiveColor";
}
