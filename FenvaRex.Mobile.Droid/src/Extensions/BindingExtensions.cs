/*
 * Extension helpers that attach MvvmCross binding contexts to Android views and inflate layouts
 * through MvvmCross so that bindings declared in layout XML take effect. The Context overload
 * builds a new MvxAndroidBindingContext, while the other overload assigns one it is given. Both
 * then use Inflate, which inflates into the owner itself. The owner must therefore be a ViewGroup,
 * since it is cast to one.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;
using Microsoft.Maui.ApplicationModel;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class BindingExtensions
    {
        public static MvxFluentBindingDescription<View, TSource> BindClick<TTarget, TSource>(
              this MvxFluentBindingDescriptionSet<TTarget, TSource> set,
              View view)
              where TTarget : class, IMvxBindingContextOwner
        {
            // Returns the description before .To(...), so the caller still picks the command
            // source.
            return set.Bind(view).For(x => x.BindClick());
        }
        
        public static void LayoutAndAttachBindingContextOrDesignMode(this IMvxBindingContextOwner bindingContextOwner, Context context, int layoutId, Action onAttachedAction = null)
        {
            //https://github.com/MvvmCross/MvvmCross/blob/develop/MvvmCross/Binding/Droid/BindingContext/MvxLayoutInflater.cs#L25

            if (context == null) return;

            // This is checked before ContextThemeWrapper, so a context that is both uses its own
            // inflater holder. The cast below throws if such a context is not an
            // IMvxLayoutInflaterHolder.
            if (context is IMvxBindingContextOwner)
            {
                SetBindingContext(context, bindingContextOwner, (IMvxLayoutInflaterHolder)context);
                Inflate(bindingContextOwner, layoutId);

                onAttachedAction?.Invoke();
            }
            else if(context is ContextThemeWrapper)
            {
                // Other themed contexts borrow the current activity's inflater through MAUI's
                // Platform.
                SetBindingContext(context, bindingContextOwner, new MvxSimpleLayoutInflaterHolder(Platform.CurrentActivity?.LayoutInflater));
                Inflate(bindingContextOwner, layoutId);

                onAttachedAction?.Invoke();
            }
            else
            {
                // Any other context inflates plainly with no binding context, and onAttachedAction
                // is not invoked.
                View.Inflate(context, layoutId, (ViewGroup)bindingContextOwner);
            }
        }
        
        public static void LayoutAndAttachBindingContextOrDesignMode(this IMvxBindingContextOwner bindingContextOwner, IMvxBindingContext bindingContext, int layoutId)
        {
            if (bindingContextOwner == null) return;

            bindingContextOwner.BindingContext = bindingContext;
            Inflate(bindingContextOwner, layoutId);
        }
        
        /// <summary>
        /// Does nothing when the binding context is null or not an Android one, so no layout is
        /// inflated in that case.
        /// </summary>
        private static void Inflate(IMvxBindingContextOwner bindingContextOwner, int layoutId)
        {
            (bindingContextOwner.BindingContext as IMvxAndroidBindingContext)?.BindingInflate(layoutId, (ViewGroup)bindingContextOwner);
        }

        private static void SetBindingContext(Context context, IMvxBindingContextOwner bindingContextOwner, IMvxLayoutInflaterHolder mvxLayoutInflaterHolder)
        {
            bindingContextOwner.BindingContext = new MvxAndroidBindingContext(context, mvxLayoutInflaterHolder);
        }
    }
}
