/*
 * Observable collection on MvvmCross's MvxObservableCollection that adds replace, refresh, range
 * insert, range remove and add-if-absent helpers, each built from the base single-item operations
 * so every change raises its own notification.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Common
{
	[ModularMonolithMigrationWorkaround("Should be extracted to some tool project. Is used by ViewModelBase.")]
	public partial class CiObservableCollection<T> : MvxObservableCollection<T>, ICiObservableCollection<T>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CiObservableCollection()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CiObservableCollection(IEnumerable<T> items) : base(items)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReplaceItem(int index, T item)
		{
			this[index] = item;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshItem(T item)
		{
			// Finds the first equal item; if none is found nothing happens, otherwise reassigning
			// the slot raises a replace notification.
			var index = IndexOf(item);
			if (index >= 0)
				this[index] = item;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertRange(int index, IEnumerable<T> items)
		{
			// The sequence is copied first and inserted in order, so inserting [a, b] at 2 puts a
			// at 2 and b at 3.
			foreach (var item in items.ToList())
				Insert(index++, item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAdjacentItems(int index, IEnumerable<T> items)
		{
			// Only the count of items is used: with index 1 and three items, original positions 1,
			// 2 and 3 are removed, whatever they hold.
			for (var count = items.Count(); count > 0; count--)
				RemoveAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddIfNotExist(T item)
		{
			if (!Contains(item))
				Add(item);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ICiObservableCollection<T>.Move(int oldIndex, int newIndex)
		{
			Move(oldIndex, newIndex);
		}
	}
}
