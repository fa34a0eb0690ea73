/*
 * Builds log-in and log-out commands over fake actions and checks what those actions receive. Each
 * test injects a fresh context through Attached, attaches the values the command reads, then
 * builds and runs the command.
 */
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Commands.Login;
using FenvaRex.Mobile.Core.Commands.Logout;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using FenvaRex.Tests.Adapter;
using ExecutionContext = FenvaRex.Mobile.Core.ExecutionContextInfrastructure.ExecutionContext;

namespace FenvaRex.Tests.MobileCore;

/// <summary>Command builders build real commands over fake actions, attached to a real execution context.</summary>
public class CommandsTests
{
    /// <summary>
    /// Each fake answers any call by member name and arguments, so property reads arrive as getter
    /// names such as get_Username.
    /// </summary>
    private static T F<T>(Func<string, object[], object> answer) => Fake<T>.Of((m, a) => answer(m.Name, a));

    /// <summary>
    /// Values are attached to the returned context after injection, so the tests rely on the
    /// builder reading the context only when it builds or runs the command.
    /// </summary>
    private static ExecutionContext Attached(object builder)
    {
        var context = new ExecutionContext();
        ((IInjector<IExecutionContext>)builder).Inject(context);
        return context;
    }

    [Fact]
    public async Task LogInRunsTheLogInActionWithTheTypedCredentialsWhenNoDevCheckTakesThem()
    {
        LogInActionParameters loggedIn = null;
        // Both checks answer false, so neither takes the credentials and the command reaches the
        // log-in action, whose fake keeps its first argument.
        var builder = new LogInCommandBuilder(
            F<ILogInAction>((_, a) => { loggedIn = (LogInActionParameters)a[0]; return Task.CompletedTask; }),
            F<ITryEnableDevOptionsAction>((_, _) => Task.FromResult(false)),
            F<ITryNavigateToPerformanceDiagnosticAction>((_, _) => Task.FromResult(false)));
        Attached(builder).Attach(ExecutionContextKeys.DataContext,
            F<ILoginViewModel>((name, _) => name == "get_Username" ? "ann" : name == "get_Password" ? "ann-pass-1" : null));

        await builder.BuildCommand().ExecuteAsync();

        var (username, password) = loggedIn;
        Assert.Equal(("ann", "ann-pass-1"), (username, password));
    }

    [Fact]
    public async Task LogOutFollowsItsCanExecuteAndAsksForConfirmation()
    {
        var modes = new List<LogOutMode>();
        var builder = new LogOutCommandBuilder(F<ILogOutAction>((_, a) => { modes.Add((LogOutMode)a[0]); return Task.CompletedTask; }));
        var allowed = false;
        // The closure reads allowed on each call, so flipping it changes CanExecute without
        // rebuilding the command.
        Attached(builder).Attach(ExecutionContextKeys.CanExecute, (Func<bool>)(() => allowed));
        var command = builder.BuildCommand();

        Assert.False(command.CanExecute(null));
        allowed = true;
        Assert.True(command.CanExecute(null));
        await command.ExecuteAsync();
        Assert.Equal([LogOutMode.WithConfirmation], modes);
    }
}
