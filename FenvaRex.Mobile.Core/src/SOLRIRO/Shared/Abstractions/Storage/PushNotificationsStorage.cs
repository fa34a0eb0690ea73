/*
 * Keeps push-notification confirmation prompt state in an IStorage, with each property reading and
 * writing its own entry, keyed by the property's name through nameof, so renaming a property
 * changes its storage key.
 */
using SOLRIRO.Shared.Abstractions.Storage;

namespace SOLRIRO.Shared.Abstractions.Storage;

/// <inheritdoc />
public class PushNotificationsStorage(IStorage storage) : IPushNotificationsStorage
{
    /// <inheritdoc />
    public bool ConfirmationUserChoiceSetAsDisabled
    {
        // false is passed as the fallback value for this flag.
        get => storage.GetValueOrDefault(nameof(ConfirmationUserChoiceSetAsDisabled), false);
        set => storage.AddOrUpdateValue(nameof(ConfirmationUserChoiceSetAsDisabled), value);
    }

    /// <inheritdoc />
    public ushort CurrentActionsCountBeforeConfirmationTrigger
    {
        // The (ushort)0 cast makes the generic read use ushort, the same type the setter writes,
        // instead of the int an untyped 0 would infer.
        get => storage.GetValueOrDefault(nameof(CurrentActionsCountBeforeConfirmationTrigger), (ushort)0);
        set => storage.AddOrUpdateValue(nameof(CurrentActionsCountBeforeConfirmationTrigger), value);
    }

    /// <inheritdoc />
    public DateTime? ConfirmationSwitchedToDaysCounterDate
    {
        // The explicit DateTime? type argument makes default mean null rather than
        // DateTime.MinValue.
        get => storage.GetValueOrDefault<DateTime?>(nameof(ConfirmationSwitchedToDaysCounterDate), default);
        set => storage.AddOrUpdateValue(nameof(ConfirmationSwitchedToDaysCounterDate), value);
    }

    /// <inheritdoc />
    public DateTime? LastDateAttemptToAcceptPromptDate
    {
        get => storage.GetValueOrDefault<DateTime?>(nameof(LastDateAttemptToAcceptPromptDate), default);
        set => storage.AddOrUpdateValue(nameof(LastDateAttemptToAcceptPromptDate), value);
    }
}
