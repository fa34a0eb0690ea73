/*
 * Carries one search filter's on/off state, label and identifying enum value as a presentation
 * object. The constructor copies all three into fields, and each property then reads or writes its
 * field directly with no validation, so any caller can change Key or Title after construction.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.PresentationObjects.SearchMarkets
{
    /// <summary>
    /// One toggleable search filter row. Key identifies which filter the Use flag applies to, and
    /// Title is the text shown for it.
    /// </summary>
    public class SearchFilterSettingPO : POBase
    {
        private bool _use;
        private string _title;
        private SearchFilters _key;

        /// <summary>
        /// NoInlining on the constructor and every accessor asks the JIT to keep each as a separate
        /// call rather than inlining it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchFilterSettingPO(bool use, string title, SearchFilters key)
        {
            _use = use;
            _title = title;
            _key = key;
        }

        public bool Use
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _use;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _use = value;
        }

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _title = value;
        }

        public SearchFilters Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _key;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _key = value;
        }
    }
}
