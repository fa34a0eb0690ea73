/*
 * Colours a string state: any non-empty string reads "errorColor"; for null or empty input, the
 * parameter's ToString() text is used as the theme key when it is non-empty, otherwise
 * "neutralTextColor" is read.
 */
using System.Drawing;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class StringErrorColorStateManager : ColorStateManagerBase<string>
    {
        public StringErrorColorStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(string state, object parameter)
        {
            if (!string.IsNullOrEmpty(state))
                return ThemeRepository["errorColor"];

            string colorKey = parameter?.ToString();
            return string.IsNullOrEmpty(colorKey) 
                ? ThemeRepository["neutralTextColor"] 
                : ThemeRepository[colorKey];
        }
    }
}
