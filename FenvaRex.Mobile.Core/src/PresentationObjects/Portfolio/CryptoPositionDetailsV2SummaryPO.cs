/*
 * Position summary variant for crypto markets whose only change is titling the total value with
 * the crypto-currency label.
 */
using FenvaRex.Mobile.Core.LocalizedResources.StringTokenConfigs;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    public partial class CryptoPositionDetailsV2SummaryPO : PositionDetailsV2SummaryPO
    {
        [PublicAPI]
        public override string TotalValueTitle => TradeOrderStringKeysAndTokens.CryptoCurrencyValue;
    }
}
