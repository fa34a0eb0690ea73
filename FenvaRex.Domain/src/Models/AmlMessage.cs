/*
 * Holds one message record as six values that are fixed when the object is built and exposed
 * through IAmlMessage. Because the class is internal, it can only be built inside this assembly.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Models.Interfaces;

    internal class AmlMessage : IAmlMessage
    {
        private readonly int id;
        private readonly string text;
        private readonly string name;
        private readonly string link;
        private readonly int order;
        private readonly string mobileLink;

        /// <summary>
        /// Each argument is stored as given, with no null or range check, so the caller is
        /// responsible for checking the text and links.
        /// </summary>
        public AmlMessage(int id, string text, string name, string link, int order, string mobileLink)
        {
            this.id = id;
            this.text = text;
            this.name = name;
            this.link = link;
            this.order = order;
            this.mobileLink = mobileLink;
        }

        public int Id => id;

        public string Text => text;

        public string Name => name;

        public string Link => link;

        public int Order => order;

        public string MobileLink => mobileLink;
    }
}
