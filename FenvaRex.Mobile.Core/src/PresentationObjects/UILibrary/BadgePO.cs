/*
 * An immutable badge description created only through its factory methods. The number form shows
 * the count, capped at "99+". The string form shows the given text. EmptyVisible gives a visible
 * badge with no text.
 */
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary
{
    public class BadgePO : IBadgePO
    {
        public const int BadgeMinNumber = 1;
        public const int BadgeMaxNumber = 99;

        readonly long _number;

        BadgePO(bool isVisible, long number)
        {
            IsVisible = isVisible;
            _number = number;
            HasContent = number > 0;
            // BuildContent reads HasContent and _number, so it has to run after both have been
            // set.
            Content = BuildContent();
        }

        BadgePO(string content)
        {
            IsVisible = true;
            HasContent = true;
            Content = content;
        }

        BadgePO(bool isVisible)
        {
            IsVisible = isVisible;
            HasContent = false;
            Content = string.Empty;
        }

        public bool IsVisible { get; }

        public bool HasContent { get; }

        public string Content { get; }

        string BuildContent()
        {
            if (!HasContent)
            {
                return string.Empty;
            }
            // For example, 5 gives "5" and 150 gives "99+".
            return _number > BadgeMaxNumber ? $"{BadgeMaxNumber}+" : _number.ToString();
        }

        /// <summary>
        /// A number of 0 or below gives an invisible badge with empty content.
        /// </summary>
        public static BadgePO FromNumber(long number) => new BadgePO(number >= BadgeMinNumber, number);

        /// <summary>
        /// Always visible, and HasContent is true even when content is empty.
        /// </summary>
        public static BadgePO FromString(string content) => new BadgePO(content);

        public static IBadgePO EmptyVisible() => new BadgePO(true);
    }
}
