using FenvaRex.Domain.Adapter.Maps.Interfaces;
using MapsterMapper;
using System;
using System.Linq;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AuthenticationDetailsMap : IMap
    {
        private readonly IMapper _mapper;
        [SourceTrace]
        public AuthenticationDetailsMap(IMapper mapper)
        {
            _mapper = mapper;
        }
        [SourceTrace]
        public void Register()
        {
            // The login reply becomes the session details, including a nested account information
            // block built by hand.
            _mapper.RegisterWithCustomResolver<ApiLogonResponseDTO, AuthenticationDetails>((src, m) => new AuthenticationDetails()
            {
                Session = src.Session,
                UserName = src.Username,
                ClientAccountId = src.ClientAccountId,
                TwoFactorAuthenticationRequired = src.TwoFactorAuthenticationRequired,
                WeakPassword = src.WeakPassword,
                TradingAccounts = string.IsNullOrWhiteSpace(src.TradingAccounts)
                        ? null
                        : src.TradingAccounts.Split(',').Select(acc => int.Parse(acc.Trim())).ToList(),
                OperatorName = src.OperatorName,
                DefaultTradingCurrency = src.DefaultTradingCurrency,
                WeakPasswordReasons = src.WeakPasswordReasons,
                AccountInformation = new CoreAccountInformation
                {
                    Username = src.TradingAccountInformation.Username,
                    TradingAccountId = src.TradingAccountInformation.TradingAccountId,
                    AccountType = m.Map<CoreAccountType>(src.TradingAccountInformation.TradingAccountType),
                    CurrencyIsoCode = src.TradingAccountInformation.CurrencyIsoCode,
                    CurrencySymbol = src.TradingAccountInformation.CurrencySymbol,
                    AccountValue = src.TradingAccountInformation.AccountValue,
                    DepositLimit = src.TradingAccountInformation.DepositLimit,
                    AccountFunded = src.TradingAccountInformation.AccountFunded,
                    MinRequiredMargin = src.TradingAccountInformation.MinRequiredMargin,
                    LimitAmount = src.TradingAccountInformation.LimitAmount,
                    AdditionalFundsRequired = src.TradingAccountInformation.AdditionalFundsRequired,
                    Balance = src.TradingAccountInformation.Balance,
                    Margin = src.TradingAccountInformation.Margin,
                    MarginIndicator = src.TradingAccountInformation.MarginIndicator,
                    MarginWarningLevel = src.TradingAccountInformation.MarginWarningLevel,
                    MarginCallLevel = src.TradingAccountInformation.MarginCallLevel,
                    MarginCloseoutLevel = src.TradingAccountInformation.MarginCloseoutLevel,
                    OpenTradeEquity = src.TradingAccountInformation.OpenTradeEquity,
                    OpenTradeEquityPence = src.TradingAccountInformation.OpenTradeEquityPence,
                    Withdrawable = src.TradingAccountInformation.Withdrawable,
                    NetEquity = src.TradingAccountInformation.NetEquity,
                    NetEquityPence = src.TradingAccountInformation.NetEquityPence,
                    ProfitLoss = src.TradingAccountInformation.ProfitLoss,
                    ClientAccountId = src.TradingAccountInformation.ClientAccountId,
                    TermsAndConditionsCompleted = src.TradingAccountInformation.TermsAndConditionsCompleted,
                    UnclearedFunds = src.TradingAccountInformation.UnclearedFunds,
                },
                OperatorInfo = src.OperatorInfo == null ? null : new AccountOperator
                {
                    UserName = src.OperatorInfo.OperatorName,
                    OperatorId = src.OperatorInfo.OperatorId,
                    TradersCentre = src.OperatorInfo.TradersCentre
                },
                HasAccountOperatorFullPermission = src.HasAccountOperatorFullPermission,
                IsGuestAccount = src.IsGuestAccount,
                IdentityQuestionsRequired = src.IdentityQuestionsRequired,
                WeakOperatorPassword = src.WeakOperatorPassword,
                HasLiveFeed = src.HasLiveFeed,
                CanSkipTermsAndConditions = src.CanSkipTermsAndConditions,
                IsProfessionalClient = src.IsProfessionalClient,
                ShowAccountHolderDetails = src.ShowAccountHolderDetails
            });


        }
    }
}
