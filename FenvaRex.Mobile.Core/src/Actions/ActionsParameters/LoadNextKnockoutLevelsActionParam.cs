/*
 * Takes a list of knockout level presentation objects and a market presentation object through
 * set-only properties and keeps them in private fields.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters
{
    public partial class LoadNextKnockoutLevelsActionParam : ILoadNextKnockoutLevelsActionParam
    {
        /// <summary>
        /// The list is stored by reference, not copied, so later changes to the caller's list show
        /// through.
        /// </summary>
        private IList<IKnockoutLevelPO> _knockoutLevels;
        private IMarketPO _marketPO;

        public IList<IKnockoutLevelPO> KnockoutLevels
        {
            set => _knockoutLevels = value;
        }

        public IMarketPO MarketPO
        {
            set => _marketPO = value;
        }
    }
}
