/*
 * Fluent MvvmCross helpers that bind several labels' text, or several buttons' titles, to one
 * entry of the view model's TextResource, looked up by key.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions.MvxFluentBindingDescriptionSetExtensions
{
    public static class MvxFluentBindingDescriptionSetExtensions
    {
        public static void BindText<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget,TSource> set, string textKey, params UILabel[] labels)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : ITextSourceHolder
        {
            // Each label gets its own binding to the same key. No mode is set, so the framework
            // default applies.
            foreach (var label in labels)
                set.Bind(label).For(b => b.Text).To(vm => vm.TextResource[textKey]);
        }

        public static void BindText<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, string textKey, params UIButton[] buttons)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : ITextSourceHolder
        {
            // Button titles are bound one-way, so text flows from the view model to the button and
            // never back.
            foreach (var button in buttons)
                set.Bind(button).For(b => b.Title()).To(vm => vm.TextResource[textKey]).OneWay();
        }
    }
}
