/*
 * Wraps one enum value with a selection flag and a translated Title. CreateOptions builds one
 * unselected option for each value that Enum.GetValues returns for T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings
{
    public class SelectableOptionPO<T> : POBase, ISelectableOptionPO<T> where T : Enum
    {
        private bool _isSelected;
        
        public SelectableOptionPO(T option)
        {
            Option = option;
        }

        public T Option { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Selecting an option that is already selected raises nothing.
                if (_isSelected == value) return;
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// Translated on every read, not cached.
        /// </summary>
        public string Title => Option.GetTranslation();

        public static IList<SelectableOptionPO<T>> CreateOptions()
        {
            // Enum.GetValues lists values in ascending order of their underlying value, so the
            // options appear in that order.
            return Enum.GetValues(typeof(T))
                         .OfType<T>()
                         .Select(option => new SelectableOptionPO<T>(option))
                         .ToList();
        }
    }
}
