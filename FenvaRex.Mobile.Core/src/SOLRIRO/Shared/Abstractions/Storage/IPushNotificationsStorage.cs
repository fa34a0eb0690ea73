/*
 * Stored state for a push confirmation prompt: a disabled flag, a ushort action counter from 0 to
 * 65535, and two nullable dates.
 */
using System;

namespace SOLRIRO.Shared.Abstractions.Storage
{
    public interface IPushNotificationsStorage
    {
        bool ConfirmationUserChoiceSetAsDisabled { get; set; }
        ushort CurrentActionsCountBeforeConfirmationTrigger { get; set; }
        DateTime? ConfirmationSwitchedToDaysCounterDate { get; set; }
        DateTime? LastDateAttemptToAcceptPromptDate { get; set; }
    }
}
