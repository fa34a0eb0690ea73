/*
 * Adds MvvmCross fluent bindings that wire a CiDecimalTextInput to a view model implementing
 * ITextSourceHolder. The title overload binds the localized title, then delegates to the general
 * overload. That overload binds each optional property only when its expression or resource id is
 * supplied, and always binds DecimalValue last. Bindings are only described on the set and take
 * effect when the caller applies it.
 */
using System.Linq.Expressions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Extensions.CiDecimalTextInputExtensions;

public static class CiDecimalTextInputExtensions
{
    public static void BindDecimalTextInput<TOwningTarget, TSource>(
        this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
        CiDecimalTextInput textInput,
        Expression<Func<TSource, object>> bindedTo,
        string titleId,
        Expression<Func<TSource, object>>? errorExpression = null,
        Expression<Func<TSource, object>>? maxDecimalPlaces = null,
        string placeholderId = "",
        string hintId = "",
        Expression<Func<TSource, object>>? enabledExpression = null)
        where TOwningTarget : class, IMvxBindingContextOwner
        where TSource : ITextSourceHolder
    {
        if (!string.IsNullOrEmpty(titleId))
        {
            // The title text is read from the view model's LocalizationProvider by id through the
            // binding. A null or empty id leaves Title unbound.
            set.Bind(textInput).For(p => p.Title).To(
                vm => vm.LocalizationProvider[titleId]);
        }

        // errorExpression is an expression rather than a string, so this call resolves to the
        // overload without titleId.
        BindDecimalTextInput(set,
            textInput,
            bindedTo,
            errorExpression,
            maxDecimalPlaces,
            placeholderId,
            hintId,
            enabledExpression);
    }

    public static void BindDecimalTextInput<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
        CiDecimalTextInput textInput,
        Expression<Func<TSource, object>> bindedTo,
        Expression<Func<TSource, object>>? errorExpression = null,
        Expression<Func<TSource, object>>? maxDecimalPlaces = null,
        string placeholderId = "",
        string hintId = "",
        Expression<Func<TSource, object>>? enabledExpression = null)
        where TOwningTarget : class, IMvxBindingContextOwner
        where TSource : ITextSourceHolder
    {
        if (errorExpression is not null)
        {
            set.Bind(textInput).For(t => t.Error).To(errorExpression);
        }

        if (maxDecimalPlaces is not null)
        {
            set.Bind(textInput).For(t => t.MaxDecimalPlaces).To(maxDecimalPlaces);
        }

        if (!string.IsNullOrEmpty(placeholderId))
        {
            set.Bind(textInput).For(t => t.Placeholder).To(
                vm => vm.LocalizationProvider[placeholderId]);
        }

        if (!string.IsNullOrEmpty(hintId))
        {
            set.Bind(textInput).For(t => t.Hint).To(
                vm => vm.LocalizationProvider[hintId]);
        }

        if (enabledExpression is not null)
        {
            set.Bind(textInput).For(v => v.Enabled).To(enabledExpression);
        }

        // The value binding is added in every call, whichever optional arguments were given.
        set.Bind(textInput).For(t => t.DecimalValue).To(bindedTo);
    }
}
