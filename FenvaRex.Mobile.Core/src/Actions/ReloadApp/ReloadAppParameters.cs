/*
 * Describes a full-screen action: a reload with an optional start callback, or an account switch
 * carrying the target client account id.
 */
using SOLRIRO.Shared.Abstractions.Enums;

namespace FenvaRex.Mobile.Core.Actions.ReloadApp;

public record ReloadAppParameters(
    FullScreenActionType ActionType,
    Func<Task>? OnStart = null,
    int? TargetClientAccountId = null
)
{
    public static ReloadAppParameters Reload(Func<Task>? onStart = null) =>
        new(FullScreenActionType.Reload, onStart);

    /// <summary>
    /// OnStart is left null here.
    /// </summary>
    public static ReloadAppParameters SwitchAccountTo(int targetClientAccountId) =>
        new(FullScreenActionType.SwitchAccount, null, targetClientAccountId);
}
