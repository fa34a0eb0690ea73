/*
 * Reuses the bool-to-colour lookup with other keys: true reads "ctaPrimaryDisabledBackgroundColor"
 * and false reads "ctaPrimaryBackgroundColor" from the theme repository.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class FeedbackFormBorderStateManager : BoolStateManager
    {
        public FeedbackFormBorderStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        protected override string FalseColorKey => "ctaPrimaryBackgroundColor";

        protected override string TrueColorKey => "ctaPrimaryDisabledBackgroundColor";
    }
}
