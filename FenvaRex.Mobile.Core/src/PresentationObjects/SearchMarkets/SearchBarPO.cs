/*
 * Holds the state of a search bar: a validation function, a search command that takes the text,
 * and the last searched text, all of which can be replaced after construction. The placeholder is
 * looked up through LocalizationProvider with the translation id given at construction.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.SearchMarkets
{
    public class SearchBarPO : POBase
    {
        private readonly string _placeholderTranslationId;
        /// <summary>
        /// Maps candidate text to a bool. Neither this function nor the search command is invoked
        /// here; consumers of the properties call them.
        /// </summary>
        private Func<string, bool> _searchValidationAction;
        private IMvxCommand<string> _search;
        private string _searchedText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchBarPO(string placeholderTranslationId, 
                           Func<string, bool> searchValidationAction, 
                           IMvxCommand<string> search)
        {
            _placeholderTranslationId = placeholderTranslationId;
            _searchValidationAction = searchValidationAction;
            _search = search;
        }

        public Func<string, bool> SearchValidationAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _searchValidationAction;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _searchValidationAction = value;
        }

        public IMvxCommand<string> Search
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _search;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _search = value;
        }

        public string SearchedText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _searchedText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _searchedText = value;
        }

        /// <summary>
        /// Looked up on every read rather than stored, so each binding refresh goes back to the
        /// provider with the same id.
        /// </summary>
        public string SearchPlaceholder => LocalizationProvider[_placeholderTranslationId];
    }
}
