/*
 * Carries one settable async callback, OnResult, which takes an ILinkedAccountsViewModelResult and
 * returns a Task.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ViewModels.AppSettings.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    public class LinkedAccountsViewModelParameter : ILinkedAccountsViewModelParameter
    {
        public Func<ILinkedAccountsViewModelResult, Task> OnResult { get; set; }
    }
}
