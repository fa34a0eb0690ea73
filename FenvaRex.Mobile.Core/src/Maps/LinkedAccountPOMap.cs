/*
 * Converts the user's account information into the linked-account presentation object. The
 * dashboard logo flag comes from a repository call made with the first trading account's id, the
 * expanded flag is set for a demo environment, and the type and headlines are read from the
 * source's linked-account type. After that mapping, the currency is taken from the current
 * account, and the type is turned into "Child" when the user's uniquely listed trading accounts
 * that match the user all appear among the object's own trading accounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
	public class LinkedAccountPOMap : IMap
	{
		private readonly IInterestingItemsRepository _interestingItemsRepository;

		public LinkedAccountPOMap(IInterestingItemsRepository interestingItemsRepository)
		{
			_interestingItemsRepository = interestingItemsRepository;
		}

		public void Register()
		{
			// TypeAdapterConfig<,>.NewConfig sets Mapster's global configuration for this pair, so
			// the repository caught by the lambda is used for every later mapping. First() throws
			// when TradingAccounts is empty.
			TypeAdapterConfig<Domain.Models.Interfaces.IUserAccountInformation, LinkedAccountPO>
				.NewConfig()
			    .Map(destination => destination.IsShowingLogoIconOnDashboard, source => _interestingItemsRepository.GetShowWhiteLabelLogoOnDashBoard(source.TradingAccounts.First().TradingAccountId))
				.Map(destination => destination.LinkedAccountType, source => source.LinkedAccountType.LinkedAccountType)
				.Map(destination => destination.LinkedAccountHeadline, source => source.LinkedAccountType.Headline)
				.Map(destination => destination.LinkedAccountSubHeadline, source => source.LinkedAccountType.Subhead)
                .Map(destination => destination.IsExpanded, source => source.TradingAccounts.First().Environment.Equals(SOLRIRO.Common.Constants.Environments.Demo, StringComparison.OrdinalIgnoreCase))
                .AfterMapping((source, destination) =>
				{
					// A null CurrentAccountIndex becomes 0, so the first trading account's
					// currency is used; an index beyond the list throws.
					destination.Currency = source.TradingAccounts[source.CurrentAccountIndex.GetValueOrDefault()].Currency;

					Domain.Models.Interfaces.IUserAccountInformation userAccountInformation = source;

					// An account matches only when all ten fields match the user's. Operator,
					// environment and currency ignore case; Username and the other values are
					// compared with plain Equals.
					Func<IAccountInformation, bool> predicate = accountInformation =>
						userAccountInformation.Operator.Equals(accountInformation.Operator, StringComparison.OrdinalIgnoreCase)
                        && userAccountInformation.Username.Equals(accountInformation.Username)
	                    && userAccountInformation.Environment.Equals(accountInformation.Environment, StringComparison.OrdinalIgnoreCase)
	                    && userAccountInformation.Currency.Equals(accountInformation.Currency, StringComparison.OrdinalIgnoreCase)
	                    && userAccountInformation.AccountBalance.Equals(accountInformation.Balance)
	                    && userAccountInformation.FreeMarginCashValue.Equals(accountInformation.FreeMarginCash)
	                    && userAccountInformation.IsPendingClosure.Equals(accountInformation.IsPendingClosure)
	                    && userAccountInformation.ClientAccountCountry.Equals(accountInformation.ClientAccountCountry)
	                    && userAccountInformation.IsIpOnlyEnabled.Equals(accountInformation.IsIpOnlyEnabled);

					// A group counts only when its id occurs exactly once and that single entry
					// matches the user.
					Func<IGrouping<int, IAccountInformation>, bool> tradingAccountGroupPredicate = tradingAccountGroup =>
						tradingAccountGroup.Any(predicate) && tradingAccountGroup.Count().Equals(1);

					IEnumerable<string> linkedAccountTradingAccounts = destination.TradingAccounts.Select(po => po.TradingAccountId.ToString());

					// Example: user Id 5 with accounts 5 and 7, each listed once and both
					// matching. Account 5 is dropped as the user's own id, so isChild is true only
					// if "7" is among the destination's trading account ids. When no account is
					// left after the filters, All on the empty sequence gives true.
					bool isChild = userAccountInformation.TradingAccounts.GroupBy(accountInformation => accountInformation.TradingAccountId)
					                                     .Where(tradingAccountGroupPredicate)
					                                     .Select(tradingAccountGroup => tradingAccountGroup.First())
					                                     .Where(accountInformation => !userAccountInformation.Id.Equals(accountInformation.TradingAccountId))
					                                     .Select(accountInformation => accountInformation.TradingAccountId.ToString())
					                                     .All(linkedAccountTradingAccounts.Contains);

					destination.LinkedAccountType = isChild ? "Child" : destination.LinkedAccountType;
				});
		}
	}
}
