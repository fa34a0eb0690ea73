using System;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// A collection that a screen fills through a prepare command: the screen that owns it (NewToDispose)
    /// is the data context of the command builder that fills it; disposing it drops the command.
    /// </summary>
    public partial class CiObservableCollection<T> : IOwnedCollection, IDisposable
    {
        public static CiObservableCollection<T> New(SupportsTextSourcesSatisfiableByIds textSources, IMvxAsyncCommand prepareCommand = null) =>
            new CiObservableCollection<T> { TextSources = textSources, PrepareCommand = prepareCommand };

        public SupportsTextSourcesSatisfiableByIds TextSources { get; private set; }

        /// <summary>
        /// The command that fills the collection, run by the view that shows it.
        /// </summary>
        public IMvxAsyncCommand PrepareCommand { get; private set; }

        public object Owner { get; set; }

        public void Dispose()
        {
            PrepareCommand = null;
            Owner = null;
        }
    }

    /// <summary>
    /// A collection that knows the screen it belongs to, and the command that fills it.
    /// </summary>
    public interface IOwnedCollection
    {
        object Owner { get; set; }

        IMvxAsyncCommand PrepareCommand { get; }
    }

    /// <summary>
    /// Texts of the items are looked up by their ids (keys) in the current language.
    /// </summary>
    public class SupportsTextSourcesSatisfiableByIds
    {
        public static SupportsTextSourcesSatisfiableByIds New() => new SupportsTextSourcesSatisfiableByIds();
    }

    public static class CiObservableCollectionPreparationExtensions
    {
        /// <summary>
        /// The command of the builder that fills the target collection, with the collection's owner as its data context.
        /// </summary>
        public static IMvxAsyncCommand Prepare<TItem, TDataContext>(this ICiObservableCollection<TItem> collection,
            IAsyncGuardedDataContextCommandBuilder<TDataContext> builder, ICiObservableCollection<TItem> target) =>
            builder.Get((TDataContext)((target as IOwnedCollection)?.Owner ?? (collection as IOwnedCollection)?.Owner));
    }
}
