/*
 * Keeps a stack of snackbar payloads and decides which one the platform layer should display as
 * SnackbarMessage instances arrive. A show message pushes the payload to the front of the list,
 * refreshes the display and, if the payload has ExpiresIn, schedules a delayed removal through the
 * task factory. A hide message removes matching payloads by key, or by id when no key is given.
 * Every change to the list goes through OnContainerChanged, which calls one of the two abstract
 * platform hooks that subclasses implement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Base;

public abstract class SnackbarMessageObserverBase : MessageObserver<SnackbarMessage>, IPersistentMessageObserver
{
    private readonly ITaskFactory _taskFactory;
    
    protected SnackbarMessageObserverBase(ITaskFactory taskFactory) : base(performWhileComposed: false)
    {
        _taskFactory = taskFactory.NotNull();
        // Newest payload sits at First, so First is always the candidate for display.
        Payloads = new LinkedList<ISnackbarPayload>();
    }
    
    protected LinkedList<ISnackbarPayload> Payloads { get; }
    
    #region Overrides of MessageObserver<SnackbarMessage>

    protected sealed override Task OnMessageArrived(SnackbarMessage messageToHandle)
    {
        if (messageToHandle.ShouldShowSnackbar)
        {
            ShowSnackbar(messageToHandle.SnackbarPayload);
        }
        else
        {
            RemoveSnackbar(messageToHandle.SnackbarId, messageToHandle.SnackbarKey);
        }

        return Task.CompletedTask;
    }

    #endregion
    
    /// <summary>
    /// Hides when the list is empty, otherwise shows the front payload only when ShouldShowSnackbar
    /// allows it; if it refuses, neither platform hook is called, so whatever is on screen stays.
    /// </summary>
    protected void OnContainerChanged()
    {
        if (Payloads.First == null)
        {
            PlatformHideSnackbar();
            return;
        }
        
        if (ShouldShowSnackbar())
        {
            PlatformShowSnackbar(Payloads.First.Value);
        }
    }
    
    private void ShowSnackbar(ISnackbarPayload snackbarPayload)
    {
        Payloads.AddFirst(snackbarPayload);
        OnContainerChanged();
        ExpireSnackbarIfNeeded(snackbarPayload);
    }

    private void ExpireSnackbarIfNeeded(ISnackbarPayload snackbarPayload)
    {
        if (!snackbarPayload.ExpiresIn.HasValue)
        {
            return;
        }

        // The removal runs later on a task from the factory, so the list may have changed by then;
        // RemoveSnackbar returning false means the payload was already dismissed, and in that case
        // the expired command is not run.
        _taskFactory.CreateAndRun(async () =>
        {
            await _taskFactory.Delay(snackbarPayload.ExpiresIn!.Value);
            // IsExpired guards the expired command so it runs at most once per payload instance.
            if (RemoveSnackbar(snackbarPayload.Id) && !snackbarPayload.IsExpired)
            {
                snackbarPayload.IsExpired = true;
                if (snackbarPayload.SnackbarExpiredCommand == null)
                {
                    return;
                }
                
                await snackbarPayload.SnackbarExpiredCommand.ExecuteAsync();
            }
        });
    }

    /// <summary>
    /// A non-empty key takes precedence and removes every payload sharing that key, not just one;
    /// for example hiding key K with payloads [K#1, X, K#2] leaves [X]. Returns false, with no
    /// display refresh, when nothing matched.
    /// </summary>
    private bool RemoveSnackbar(Guid snackbarId, string snackbarKey = null)
    {
        var snackbarToRemove = snackbarKey.IsNullOrEmpty()
            ? Payloads.Where(x => x.Id == snackbarId).ToList()
            : Payloads.Where(x => x.Key == snackbarKey).ToList();
        
        if (!snackbarToRemove.Any())
        {
            return false;
        }
        
        // The matches were copied with ToList first, because removing from a LinkedList while it
        // is being enumerated throws InvalidOperationException.
        snackbarToRemove.ForEach(x => Payloads.Remove(x));
        OnContainerChanged();
        return true;
    }

    private bool ShouldShowSnackbar()
    {
        // With list [C, B, A] after C was added, C is shown only if C.CancelsOtherSnackbars is
        // true; a lone payload is always shown.
        return Payloads.Count == 1 || Payloads.First.Value.CancelsOtherSnackbars;
    }

    protected abstract void PlatformShowSnackbar(ISnackbarPayload payload);
    protected abstract void PlatformHideSnackbar();
}
