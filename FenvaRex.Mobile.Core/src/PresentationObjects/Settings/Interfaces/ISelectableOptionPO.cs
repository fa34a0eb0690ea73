/*
 * Declares a titled option that can be selected, plus a generic form that also exposes its enum
 * value.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

using System;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Interfaces;

public interface ISelectableOptionPO : IPOBase
{
    bool IsSelected { get; set; }
    string Title { get; }
}

public interface ISelectableOptionPO<T> : ISelectableOptionPO
    where T : Enum
{
    T Option { get; }
}
