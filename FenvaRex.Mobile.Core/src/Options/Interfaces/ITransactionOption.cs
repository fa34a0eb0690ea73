/*
 * Declares an option that has a title and subtitle, can clear its values and raises OptionChanged.
 */
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

using System;

namespace FenvaRex.Mobile.Core.Options.Interfaces;

public interface ITransactionOption : IPOBase
{
    event EventHandler<OptionChangedEventArgs> OptionChanged;
    string Title { get; }

    string SubTitle { get; }

    void ClearValues();
}
