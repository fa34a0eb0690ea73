using FenvaRex.Domain.Adapter.Maps;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Tests.Adapter;

/// <summary>Slips found in the adapter's maps and repositories, each through the project's own classes.</summary>
public class AdapterAuditTests
{
    [Fact]
    public void AccountOperatorOfTheCurrentTradingAccountIsThatOfItsClientAccount()
    {
        var mapper = new Mapper(TypeAdapterConfig.GlobalSettings);
        new AccountTypeMap(null).Register();
        new UserAccountInformationMap(mapper, null, null).Register();

        var information = mapper.Map<IUserAccountInformation>(new AccountInformationResponseDTO
        {
            TradingAccounts = [new TradingAccountDTO { ClientAccountId = 5, TradingAccountId = 6, TradingAccountType = "CFD" }],
            ClientAccounts = [new ClientAccountDTO { ClientAccountId = 5, AccountOperatorId = 3 }],
            AccountOperators = [new AccountOperatorDTO { AccountOperatorId = 3, Is2FaEnabledAo = true, IsDmaClient = true, DaysUntilExpiryForDemo = 4 }]
        });

        Assert.Equal((true, true, 4L), (information.Is2FAEnabledAO, information.IsDMAClient, information.DaysUntilExpiryForDemo));
    }
}
