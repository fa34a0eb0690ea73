/*
 * Forwards option changes for the client financial overview to the header object held by the shell
 * view model. Each message passes its OptionTypes to UpdateHeaderOptions and completes
 * synchronously.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.ViewModels;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Core.Messenger.Observers.ClientFinancialOverview;

public class ClientFinancialOverviewOptionsObserver : MessageObserver<ClientFinancialOverviewOptionHasChangedMessage>
{
    private readonly ShellViewModel _dataContext;

    public ClientFinancialOverviewOptionsObserver(ShellViewModel dataContext) : base(performWhileComposed: false)
    {
        // A null view model fails at construction rather than on the first message.
        _dataContext = dataContext ?? throw CiException<System.ArgumentNullException>.WithParameterName(nameof(dataContext));
    }

    #region Overrides of MessageObserver<ClientFinancialOverviewOptionHasChangedMessage>

    protected override Task OnMessageArrived(ClientFinancialOverviewOptionHasChangedMessage messageToHandle)
    {
        // The null-conditional means a message arriving before the header object exists is
        // dropped, not queued.
        _dataContext.ClientFinancialOverviewHeaderPO?.UpdateHeaderOptions(messageToHandle.OptionTypes);
        return Task.CompletedTask;
    }

    #endregion
}
