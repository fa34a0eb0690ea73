/*
 * Immutable description of a child menu entry: a type, icon resource ids for the normal and
 * selected states, and an optional parameter that defaults to null.
 */
using System;

namespace FenvaRex.Mobile.Droid.Models;

public class ChildMenuItem
{
    public ChildMenuItem(Type type, int iconId, int selectedIconId, object parameter = null)
    {
        Type = type;
        IconId = iconId;
        Parameter = parameter;
        SelectedIconId = selectedIconId;
    }

    public Type Type { get; }
    public int IconId { get; }
    public int SelectedIconId { get; }
    public object Parameter { get; }
}
