/*
 * Carries the heading of one section on a share dealing account promotion screen: title, subtitle,
 * description text and a PromoScreenSection value identifying the section it heads. Every value is
 * set once in the constructor and exposed through get-only properties, so a changed heading needs
 * a new instance.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.GetShareDealingAccount
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

    public class SectionHeaderPO : POBase
    {
        private readonly string title;
        private readonly string subtitle;
        private readonly string description;
        /// <summary>
        /// Stored as given and not checked against the text fields.
        /// </summary>
        private readonly PromoScreenSection sectionType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionHeaderPO(string title, string subtitle, string description, PromoScreenSection sectionType)
        {
            this.title = title;
            this.subtitle = subtitle;
            this.description = description;
            this.sectionType = sectionType;
        }

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => title;
        }

        public string Subtitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => subtitle;
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => description;
        }

        public PromoScreenSection SectionType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => sectionType;
        }
    }
}
