/*
 * Registers how the server's client account information becomes the domain client account, through
 * a resolver handed to the injected mapper. Flags, ids, type and username are assigned directly,
 * and the result is built as ClientAccounts but handed out as IClientAccount.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.Common;


namespace FenvaRex.Domain.Adapter.Maps
{
    public class ClientAccountMap : IMap
    {
        private readonly IMapper _mapper;
        [SourceTrace]
        public ClientAccountMap(IMapper mapper)
        {
            _mapper = mapper;
        }
        /// <summary>
        /// ToList materialises the default accounts, so the model holds a fixed list rather than a
        /// deferred query over the source. Each default account keeps its trading account id as is.
        /// </summary>
        [SourceTrace]
        public void Register()
        {
            // Default accounts are mapped item by item, converting each account type through the
            // mapper.
            _mapper.RegisterWithCustomResolverQueryable<ApiClientAccountInformationResponseDTO, IClientAccount>((src, m) => new ClientAccounts
            {
                ClientAccountId = src.ClientAccountId,
                DailyLossLimitEnabled = src.DailyLossLimitEnabled,
                DefaultAccounts = m.CreateQueryable<ApiDefaultAccountDTO>(src.DefaultAccounts, (s, map) => new DefaultAccounts { AccountType = map.Map<DefaultAccountType>(s.AccountType), TradingAccountId = s.TradingAccountId }).ToList(),
                IsDemo = src.IsDemo,
                IsDma = src.IsDma,
                IsEligibleForChasingReturns = src.IsEligibleForChasingReturns,
                IsMifid = src.IsMifid,
                IsPepsKyc = src.IsPepsKyc,
                IsRestricted = src.IsRestricted,
                Trusted = src.Trusted,
                Type = src.Type,
                Username = src.Username
            });
        }
    }
}
