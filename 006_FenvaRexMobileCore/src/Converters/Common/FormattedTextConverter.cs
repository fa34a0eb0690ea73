using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Helpers.FormattedText;
using FenvaRex.Mobile.Core.Models.Colors;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Abstractions;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.Models.Images;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;
using MvvmCross.Converters;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    /// <summary>
    /// Applies the styling that state managers provide to formatted text.
    /// </summary>
    public class FormattedTextConverter : MvxValueConverter<FormattedText, FormattedText>
    {
        /// <summary>
        /// Static, so its contents are shared by every instance and subclass; a plain Dictionary,
        /// so concurrent writes are not synchronized.
        /// </summary>
        private static readonly Dictionary<string, IStateManager> ManagersCache = new Dictionary<string, IStateManager>();

        /// <summary>
        /// Resolves the state manager named by the parameter and applies the styled property it
        /// carries.
        /// </summary>
        private static void HandleSingleValue(FormattedText formattedText, SingleValueParameter param)
        {
            // Lookup is by manager name, so a name that does not match a registered manager gives
            // no manager for the styling step.
            var stateManager = Ioc.GetStateManager(param.ManagerName);

            SetStyledProperty(formattedText, param.StyledProperty, stateManager);
        }

        /// <summary>
        /// Applies one styled property to the text from the given state manager.
        /// </summary>
        private static void SetStyledProperty(IStyledTextBase styledTextBase, StyledProperty styledProperty, IStateManager stateManager)
        {
        }
    }
}
