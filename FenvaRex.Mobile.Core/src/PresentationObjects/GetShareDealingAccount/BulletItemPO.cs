/*
 * Presentation object holding one line of bullet text, fixed at construction and exposed read-only
 * through ItemText.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.GetShareDealingAccount
{
    public class BulletItemPO : POBase
    {
        private readonly string _itemText;
        public BulletItemPO(string itemText)
        {
            _itemText = itemText;
        }

        public string ItemText => _itemText;
    }
}
