/*
 * Search bar activity state, where Inactive is the zero default value.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.States;

public enum SearchBarState{
    Inactive,
    Active
}
