using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Story for news items. Every member can be set and read back, including through
    /// the IStory contract.
    /// </summary>
    internal class Story : IStory
    {
        private string _contentInHtml;
        private int _storyId;
        private string _content;

        public string ContentInHtml
        {
            get => this._contentInHtml;
            // NoInlining keeps each accessor a separate method call rather than being inlined into
            // callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._contentInHtml = value;
        }

        public int StoryId
        {
            get => this._storyId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._storyId = value;
        }

        public string Content
        {
            get => this._content;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._content = value;
        }
    }
}
