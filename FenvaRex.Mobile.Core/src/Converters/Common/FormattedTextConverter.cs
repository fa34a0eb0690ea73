using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;
using MvvmCross.Converters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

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
            var stateManager = Ioc.GetStateManager(param.StateManagerType);

            SetStyledProperty(formattedText, param.StyledPropertyKey, stateManager);
        }

        /// <summary>
        /// Applies one styled property to the text from the given state manager.
        /// </summary>
        private static void SetStyledProperty(IStyledTextBase styledTextBase, StyledProperty styledProperty, IStateManager stateManager)
        {
            styledTextBase.SetStyledProperty(styledProperty, stateManager.GetValue(styledTextBase.State, null));
        }

        /// <summary>
        /// Applies the styled property to each run that carries a state (the runs a state manager reads).
        /// </summary>
        private static void SetStyledProperty(FormattedText formattedText, StyledProperty styledProperty, IStateManager stateManager)
        {
            if (stateManager == null)
            {
                return;
            }

            foreach (var styledText in formattedText.StyledTexts.Where(styledText => styledText.State != null))
            {
                SetStyledProperty(styledText, styledProperty, stateManager);
            }
        }

        /// <summary>
        /// Restyles the text with the parameter's label style, then lets its state manager style the run at
        /// its StyledTextIndex (every run with a state when no index is given). The text itself is returned.
        /// </summary>
        protected override FormattedText Convert(FormattedText value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter is not SingleValueParameter param)
            {
                return value;
            }

            if (param.LabelStyle.HasValue)
            {
                value.UpdateLabelStyle(param.LabelStyle.Value);
            }

            var styledTexts = param.StyledTextIndex is int index && index < value.StyledTexts.Count
                ? new FormattedText(value.StyledTexts[index])
                : value;
            HandleSingleValue(styledTexts, param);

            return value;
        }
    }
}
