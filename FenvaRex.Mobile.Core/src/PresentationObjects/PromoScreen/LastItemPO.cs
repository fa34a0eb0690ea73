/*
 * Immutable closing row of a list, holding only its text.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;

public class LastItemPO : POBase
{
    public LastItemPO(string lastItemText) : base()
    {
        LastItemText = lastItemText;
    }

    public string LastItemText { get; }
}
