/*
 * Abstract base that gives its colour state managers three shared theme keys for profit, loss and
 * neutral text, and passes the theme repository on to ColorStateManagerBase.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public abstract class ProfitAndLossStateManagerBase<T> : ColorStateManagerBase<T>
    {
        protected const string ProfitColor = "buyPrimaryTextColor";
        protected const string LossColor = "sellPrimaryTextColor";
        protected const string NeutralColor = "neutralTextColor";

        protected ProfitAndLossStateManagerBase(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }
    }
}
