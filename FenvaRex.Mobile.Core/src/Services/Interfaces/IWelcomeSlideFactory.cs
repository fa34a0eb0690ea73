/*
 * Declares a factory that builds the list of welcome slide presentation objects.
 */
using System.Collections.Generic;

using FenvaRex.Mobile.Core.PresentationObjects.Welcome.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IWelcomeSlideFactory
    {
        IList<IWelcomeSlidePO> GetSlides();
    }
}
