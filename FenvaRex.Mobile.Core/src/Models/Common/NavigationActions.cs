/*
 * Describes the buttons of a navigation bar. Each NavigationActionItem holds one button's
 * accessibility id, image, colour, title, command, visibility and enabled state.
 * NavigationBarActions keys those items by their slot type. The item setters store a value only
 * when it differs, and GetItem returns null for an absent slot rather than throwing.
 */
using System;
using System.Runtime.Serialization;
using FenvaRex.Mobile.Core.Enums;
using MvvmCross.Commands;
using MvvmCross.Plugin.Visibility;
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Models.Common
{
    public class NavigationActionItem : NotifyPropertyChanged
    {
        string accessibilityId;
        string imageName;
        string imageColor;
        string title;
        IMvxCommand command;
        bool isVisible;
        /// <summary>
        /// Both flags start false until they are set.
        /// </summary>
        bool isEnabled;

        public string AccessibilityId
        {
            set
            {
                if (accessibilityId == value)
                    return;

                accessibilityId = value;
            }
        }

        public string ImageName
        {
            set
            {
                if (imageName == value)
                    return;

                imageName = value;
            }
        }

        public string ImageColor
        {
            set
            {
                if (imageColor == value)
                    return;

                imageColor = value;
            }
        }

        public string Title
        {
            set
            {
                if (title == value)
                    return;

                title = value;
            }
        }

        public IMvxCommand Command
        {
            set
            {
                // Commands compare by reference, so a different instance is always stored, even if
                // it behaves the same.
                if (command == value)
                    return;

                command = value;
            }
        }

        public bool IsVisible
        {
            set
            {
                if (isVisible == value)
                    return;

                isVisible = value;
            }
        }

        public bool IsEnabled
        {
            set
            {
                if (isEnabled == value)
                    return;

                isEnabled = value;
            }
        }
    }

    /// <summary>
    /// Add throws for a slot that is already present, while the indexer replaces that slot's item.
    /// </summary>
    [Serializable]
    public sealed class NavigationBarActions : System.Collections.Generic.Dictionary<NavigationActionItemType, NavigationActionItem>
    {
        public NavigationBarActions() : base()
        { }
                
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]        
        NavigationBarActions(SerializationInfo info, StreamingContext context) { }

        /// <summary>
        /// For example, when only one slot holds an item, asking for any other slot returns null.
        /// </summary>
        public NavigationActionItem GetItem(NavigationActionItemType key) =>
            TryGetValue(key, out var value) ? value : null;
    }
}
