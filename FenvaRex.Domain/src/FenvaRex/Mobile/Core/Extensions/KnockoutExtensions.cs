/*
 * Extension methods that read a knockout market's direction from its name. The name is searched
 * for " UP " and then " DOWN ", with the surrounding spaces required. The marker found is mapped
 * to Buy or Sell, and the closing direction is the opposite of that.
 */
using System;
using FenvaRex.Domain.Enums;

#nullable enable

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class KnockoutExtensions
    {
        /// <summary>
        /// Only an exact " UP " marker gives Buy. A " DOWN " marker or no marker gives Sell.
        /// </summary>
        public static Direction KnockoutDirection(this string marketName) =>
            GetKnockoutDirectionName(marketName) == " UP " ? Direction.Buy : Direction.Sell;

        public static Direction KnockoutDirectionToClose(this string marketName) =>
            KnockoutDirection(marketName) == Direction.Buy ? Direction.Sell : Direction.Buy;

        public static string GetKnockoutDirectionName(this string marketName)
        {
            string name = string.Empty;

            // " UP " is checked first, so a name containing both markers counts as UP. A null
            // marketName throws here.
            if (marketName.Contains(" UP "))
            {
                name = " UP ";
            }
            else if (marketName.Contains(" DOWN "))
            {
                name = " DOWN ";
            }

            return name;
        }
    }
}
