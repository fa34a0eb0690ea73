/*
 * Holds a busy flag and an optional busy label as bindable MvvmCross properties. Each setter
 * raises PropertyChanged only when the value really changes, so bound views refresh once per
 * transition.
 */
using System;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Models.BusyHandlers;

public abstract class BusyHandlerBase : MvxNotifyPropertyChanged, IBusyHandler
{
    private bool _isBusy;
    private string? _busyLabel;

    public bool IsBusy
    {
        get => _isBusy;
        set
        {
            if (_isBusy == value)
            {
                return;
            }

            _isBusy = value;
            RaisePropertyChanged(()=>IsBusy);
        }
    }

    public string? BusyLabel
    {
        get => _busyLabel;
        set
        {
            // The comparison is ordinal and treats two nulls as equal, so setting null again
            // raises nothing.
            if (string.Equals(_busyLabel, value, StringComparison.Ordinal))
            {
                return;
            }

            _busyLabel = value;
            RaisePropertyChanged(() => BusyLabel);
        }
    }
}
