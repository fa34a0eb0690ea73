/*
 * Shows groups and their members in one flat list, with each IGroup<T> from ItemsSource followed
 * directly by its items. AllItems builds this flattened order, and ItemCount counts groups plus
 * all members. Example: group A with 2 items and group B with none gives 2 + 2 = 4 rows, namely A,
 * a1, a2, B.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using FenvaRex.Mobile.Core.Interfaces;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Base
{
    public class GroupingAdapter<T> : MvxRecyclerAdapter where T : class
    {
        #region Constructors

        public GroupingAdapter(IMvxAndroidBindingContext bindingContext, IMvxTemplateSelector templateSelector)
            : base(bindingContext)
        {
            // Stable ids come from GetItemId, which hashes the row object.
            HasStableIds = true;
            ItemTemplateSelector = templateSelector;
        }
        #endregion

        #region Overrides

        public override int ItemCount
        {
            get
            {
                if (ItemsSource == null)
                {
                    return 0;
                }

                var itemCount = ItemsSource.Count();

                if (itemCount == 0)
                {
                    // An empty source returns 0 without walking the groups.
                    return itemCount;
                }

                // A group whose Items is null counts as having no members.
                var totalGroupItemCount = Groups.Sum(x => x.Items?.Count() ?? 0);
                return itemCount + totalGroupItemCount;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Needs every element of ItemsSource to be an IGroup&lt;T&gt;; Cast throws on any other
        /// element when enumerated.
        /// </summary>
        private IEnumerable<IGroup<T>> Groups => ItemsSource.Cast<IGroup<T>>();

        /// <summary>
        /// Rebuilt on every access, so each GetItem call walks all groups again.
        /// </summary>
        private List<object> AllItems
        {
            get
            {
                var items = new List<object>();
                foreach (var group in Groups)
                {
                    items.Add(group);
                    items.AddRange(group.Items ?? Enumerable.Empty<T>());
                }

                return items;
            }
        }

        #endregion

        #region Methods

        public override object GetItem(int viewPosition)
        {
            // The position indexes the flattened header-then-members list, not ItemsSource.
            return AllItems[viewPosition];
        }

        public override long GetItemId(int position)
        {
            var item = GetItem(position);
            // The id is the row object's hash code, so objects with equal hashes get equal ids.
            return item.GetHashCode();
        }

        #endregion
    }
}
