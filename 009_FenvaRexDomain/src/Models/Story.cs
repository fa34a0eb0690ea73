using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Story for news items. Every member is write-only, so values set here are read only through
    /// the IStory contract.
    /// </summary>
    internal class Story : IStory
    {
        private string _contentInHtml;
        private int _storyId;
        private string _content;

        public string ContentInHtml
        {
            // NoInlining keeps each accessor a separate method call rather than being inlined into
            // callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._contentInHtml = value;
        }

        public int StoryId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._storyId = value;
        }

        public string Content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._content = value;
        }
    }
}
