/*
 * Colors a segment by comparing its value with the segment given in the parameter: a match gets
 * the active theme color and a mismatch gets the inactive one. Subclasses supply the two theme
 * keys.
 */
using System.Drawing;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers.Implementations.Transactions;

public abstract class SegmentedControlColorStateManagerBase<TSegmentType>(IThemeRepository themeRepository) : ColorStateManagerBase<TSegmentType>(themeRepository)
{
    protected abstract string ActiveColorString { get; }
    protected abstract string InactiveColorString { get; }
    
    public sealed override Color GetValue(TSegmentType state, object? parameter)
    {
        var activeColor = ThemeRepository[ActiveColorString];
        var inactiveColor = ThemeRepository[InactiveColorString];
        
        // With no parameter, every segment is treated as active.
        if (parameter == null)
        {
            return activeColor;
        }
        
        // A parameter of the segment type is used directly. Any other value is parsed from its
        // string form as an enum name or number, so an unknown name throws.
        var parameterSegment = parameter is TSegmentType tParameter
            ? tParameter
            : (TSegmentType)Enum.Parse(typeof(TSegmentType), parameter.ToString()!);

        return state!.Equals(parameterSegment)
            ? activeColor
            : inactiveColor;
    }
}
