/*
 * Registers how an account information reply from the server becomes the core account information
 * model, through a hand-written resolver handed to the injected mapper. Register has to run before
 * that pair is mapped, because the resolver is added only when Register is called. Every value is
 * assigned directly except the account type, which is converted through the mapper the resolver
 * receives, so it follows whatever conversion that mapper holds for the core account type.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Enums;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AccountInformationMap : IMap
    {
        /// <summary>
        /// The mapper the resolver is registered on. Register only adds the rule through this
        /// instance and keeps no other state.
        /// </summary>
        private readonly IMapper _mapper;
        
        [SourceTrace]
        public AccountInformationMap(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Only the account type goes through the resolver's own mapper argument (m), not _mapper.
        /// Amounts, levels, flags and ids reach the model unchanged, including any null or zero the
        /// server sends.
        /// </summary>
        [SourceTrace]
        public void Register()
        {
            // Built by hand so every field is listed; a field added to either type is not copied
            // until it is added here.
            _mapper.RegisterWithCustomResolver<ApiAccountInformationResponseDTO, CoreAccountInformation>((src, m) => new CoreAccountInformation
            {
                Username = src.Username,
                TradingAccountId = src.TradingAccountId,
                AccountType = m.Map<CoreAccountType>(src.TradingAccountType),
                CurrencyIsoCode = src.CurrencyIsoCode,
                CurrencySymbol = src.CurrencySymbol,
                AccountValue = src.AccountValue,
                DepositLimit = src.DepositLimit,
                AccountFunded = src.AccountFunded,
                MinRequiredMargin = src.MinRequiredMargin,
                LimitAmount = src.LimitAmount,
                AdditionalFundsRequired = src.AdditionalFundsRequired,
                Balance = src.Balance,
                Margin = src.Margin,
                MarginIndicator = src.MarginIndicator,
                MarginWarningLevel = src.MarginWarningLevel,
                MarginCallLevel = src.MarginCallLevel,
                MarginCloseoutLevel = src.MarginCloseoutLevel,
                OpenTradeEquity = src.OpenTradeEquity,
                OpenTradeEquityPence = src.OpenTradeEquityPence,
                Withdrawable = src.Withdrawable,
                NetEquity = src.NetEquity,
                NetEquityPence = src.NetEquityPence,
                ProfitLoss = src.ProfitLoss,
                ClientAccountId = src.ClientAccountId,
                TermsAndConditionsCompleted = src.TermsAndConditionsCompleted,
                UnclearedFunds = src.UnclearedFunds,
                CumulativeCommission = src.CumulativeCommission,
                HasLiveFeed = src.HasLiveFeed,
                IsProfessionalClient = src.IsProfessionalClient,
                CanSkipTermsAndConditions = src.CanSkipTermsAndConditions
            });
        }
    }
}
