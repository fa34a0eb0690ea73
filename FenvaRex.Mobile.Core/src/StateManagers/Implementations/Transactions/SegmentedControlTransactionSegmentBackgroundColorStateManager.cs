/*
 * Background colors for transaction-type segmented controls, using the active color for the
 * selected segment.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers.Implementations.Transactions;

public class SegmentedControlTransactionSegmentBackgroundColorStateManager(IThemeRepository themeRepository)
    : SegmentedControlBackgroundColorStateManagerBase<TransactionGeneralType>(themeRepository);
