/*
 * Holds one labelled result line for a performance diagnostics screen: a title, a value text and a
 * date. Title and Value can be reassigned after construction, unlike the date field, which is
 * read-only.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.Dev
{
    using System;
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;

    public class PerformanceDiagnosticResultPO : POBase, IPerformanceDiagnosticResultPO
    {
        private readonly DateTime date;

        private string title;

        private string value;

        /// <summary>
        /// Stores the title and value as given; null values are kept as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PerformanceDiagnosticResultPO(string title, string value)
        {
            this.title = title;
            this.value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PerformanceDiagnosticResultPO(
            string automationId,
            string title,
            string value)
        {
            this.title = title;
            this.value = value;
        }

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => title;
            // Plain field assignment with no change notice, so a bound view won't refresh on its
            // own after Title or Value is set.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.title = value;
        }

        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.value = value;
        }

        public DateTime Date
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => date;
        }
    }
}
