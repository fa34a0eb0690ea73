/*
 * Developer-menu option with an on/off state, a change callback and optional nested options, all
 * set in the constructor.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.Dev.Base;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    public class SelectableDevOption : DevOptionBase, ISelectableDevOption
    { 
        bool isEnabled;

        /// <summary>
        /// Assigns Key and IsNested itself, after the base constructor has run with its defaults.
        /// nestedOptions stays null when none are passed.
        /// </summary>
        public SelectableDevOption(
            Action<bool> changedAction,
            string key = "",
            bool isEnabled = false,
            bool isNested = false,
            IList<IDevOption> nestedOptions = null)
        {
            Key = key;
            IsNested = isNested;
            NestedOptions = nestedOptions;
            IsEnabled = isEnabled;
            ChangedAction = changedAction;
        }

        public bool IsEnabled
        {
            get => isEnabled;
            // Assigning a new value only stores it; ChangedAction is never invoked here.
            set
            {
                if (isEnabled == value)
                    return;

                isEnabled = value;
            }
        }

        public Action<bool> ChangedAction { get; }

        public IList<IDevOption> NestedOptions { get; }
    }
}
