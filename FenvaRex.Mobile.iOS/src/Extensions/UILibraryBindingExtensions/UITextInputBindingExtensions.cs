/*
 * MvvmCross fluent binding helpers for the app's text input controls. The text-input overloads
 * bind a control's title, placeholder and hint one-way to TextResource entries looked up by key.
 * They bind the entered text to a caller's view model expression with no explicit mode. Depending
 * on the overload, they also bind error text, a decimal-place limit, hint visibility and enabled
 * state one-way. The profit/loss helper instead binds three inner data sources (price, pips or
 * points, and profit and loss), each with its own text, focus, placeholder and decimal limit, plus
 * a shared currency and error text.
 */
using System;
using System.Linq.Expressions;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs.DataSources;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.iOS.Extensions.UILibraryBindingExtensions
{
    public static class UITextInputBindingExtensions
    {
        /// <summary>
        /// Binds a plain text input. Title, placeholder and hint come from TextResource by key, and
        /// the text goes to bindedTo. The placeholder and hint bindings are created even when their
        /// ids are left at the default.
        /// </summary>
        public static void BindTextInput<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            CiTextInput textInput,
            Expression<Func<TSource, object>> bindedTo,
            string titleId,
            string placeholderId = "",
            string hintId = ""
        )
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : ITextSourceHolder
        {
            // Label bindings are one-way, so resource text flows into the control and edits never
            // flow back into TextResource.
            set.Bind(textInput).For(t => t.TitleInternal).To(vm => vm.TextResource[titleId]).OneWay();
            set.Bind(textInput).For(t => t.PlaceholderInternal).To(vm => vm.TextResource[placeholderId]).OneWay();
            set.Bind(textInput).For(t => t.HintLabel.InternalText).To(vm => vm.TextResource[hintId]).OneWay();

            // No mode is set here, so this binding uses the framework's default mode for the
            // TextInternal target rather than the one-way mode used above.
            set.Bind(textInput).For(t => t.TextInternal).To(bindedTo);
        }

        /// <summary>
        /// Same as the overload above, plus a one-way error-text binding. Its fifth parameter is an
        /// expression where the other overload has a string id. Passing a lambda in that position
        /// therefore selects this overload, and passing a string selects the other.
        /// </summary>
        public static void BindTextInput<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            CiTextInput textInput,
            Expression<Func<TSource, object>> bindedTo,
            string titleId,
            Expression<Func<TSource, object>> errorExpression,
            string placeholderId = "",
            string hintId = ""
        )
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : ITextSourceHolder
        {
            set.Bind(textInput).For(t => t.TitleInternal).To(vm => vm.TextResource[titleId]).OneWay();
            set.Bind(textInput).For(t => t.PlaceholderInternal).To(vm => vm.TextResource[placeholderId]).OneWay();
            set.Bind(textInput).For(t => t.HintLabel.InternalText).To(vm => vm.TextResource[hintId]).OneWay();

            set.Bind(textInput).For(t => t.TextInternal).To(bindedTo);
            // Error text is one-way, so validation messages come only from the view model.
            set.Bind(textInput).For(t => t.ErrorTextInternal).To(errorExpression).OneWay();
        }

        /// <summary>
        /// Decimal input with a title keyed into TextResource. Every optional expression defaults
        /// to null and is handed to To() as given, null included. The hint expression drives
        /// HintLabel.Hidden, while the hint text still comes from hintId.
        /// </summary>
        public static void BindDecimalTextInput<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            CiDecimalTextInput textInput,
            Expression<Func<TSource, object>> bindedTo,
            string titleId,
            Expression<Func<TSource, object>> errorExpression = null,
            Expression<Func<TSource, object>> maxDecimalPlaces = null,
            string placeholderId = "",
            string hintId = "",
            Expression<Func<TSource, object>> hint = null,
            Expression<Func<TSource, object>> enabledExpression = null
        )
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : ITextSourceHolder
        {
            set.Bind(textInput).For(t => t.TitleInternal).To(vm => vm.TextResource[titleId]).OneWay();
            set.Bind(textInput).For(t => t.PlaceholderInternal).To(vm => vm.TextResource[placeholderId]).OneWay();
            set.Bind(textInput).For(t => t.HintLabel.InternalText).To(vm => vm.TextResource[hintId]).OneWay();

            // The entered text has no explicit mode, unlike every other binding here.
            set.Bind(textInput).For(t => t.TextInternal).To(bindedTo);
            set.Bind(textInput).For(t => t.ErrorTextInternal).To(errorExpression).OneWay();
            // The decimal-place limit, hint visibility and enabled state all flow one-way from the
            // view model to the control.
            set.Bind(textInput).For(t => t.MaxDecimalPlaces).To(maxDecimalPlaces).OneWay();
            // Two bindings target the hint label: its text comes from hintId above, and its
            // visibility comes from the hint expression.
            set.Bind(textInput).For(t => t.HintLabel.Hidden).To(hint).OneWay();
            set.Bind(textInput).For(t => t.EnabledInternal).To(enabledExpression).OneWay();
        }

        /// <summary>
        /// Variant whose title comes from a view model expression instead of a TextResource key. It
        /// has no hint-visibility parameter, so HintLabel.Hidden is not bound.
        /// </summary>
        public static void BindDecimalTextInput<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            CiDecimalTextInput textInput,
            Expression<Func<TSource, object>> bindedTo,
            Expression<Func<TSource, object>> titleExpression,
            Expression<Func<TSource, object>> errorExpression = null,
            Expression<Func<TSource, object>> maxDecimalPlaces = null,
            string placeholderId = "",
            string hintId = "",
            Expression<Func<TSource, object>> enabledExpression = null
        )
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : ITextSourceHolder
        {
            // The expression-based title is one-way, like the keyed titles in the other overloads.
            set.Bind(textInput).For(t => t.TitleInternal).To(titleExpression).OneWay();
            set.Bind(textInput).For(t => t.PlaceholderInternal).To(vm => vm.TextResource[placeholderId]).OneWay();
            set.Bind(textInput).For(t => t.HintLabel.InternalText).To(vm => vm.TextResource[hintId]).OneWay();

            set.Bind(textInput).For(t => t.TextInternal).To(bindedTo);
            set.Bind(textInput).For(t => t.ErrorTextInternal).To(errorExpression).OneWay();
            set.Bind(textInput).For(t => t.MaxDecimalPlaces).To(maxDecimalPlaces).OneWay();
            set.Bind(textInput).For(t => t.EnabledInternal).To(enabledExpression).OneWay();
        }

        /// <summary>
        /// Variant with no title parameter, so TitleInternal is not bound. Otherwise it binds the
        /// same placeholder, hint, text, error, decimal-limit, hint-visibility and enabled targets
        /// as the titleId overload.
        /// </summary>
        public static void BindDecimalTextInput<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            CiDecimalTextInput textInput,
            Expression<Func<TSource, object>> bindedTo,
            Expression<Func<TSource, object>> errorExpression = null,
            Expression<Func<TSource, object>> maxDecimalPlaces = null,
            string placeholderId = "",
            string hintId = "",
            Expression<Func<TSource, object>> hint = null,
            Expression<Func<TSource, object>> enabledExpression = null
        )
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : ITextSourceHolder
        {
            set.Bind(textInput).For(t => t.PlaceholderInternal).To(vm => vm.TextResource[placeholderId]).OneWay();
            set.Bind(textInput).For(t => t.HintLabel.InternalText).To(vm => vm.TextResource[hintId]).OneWay();

            set.Bind(textInput).For(t => t.TextInternal).To(bindedTo);
            set.Bind(textInput).For(t => t.ErrorTextInternal).To(errorExpression).OneWay();
            set.Bind(textInput).For(t => t.MaxDecimalPlaces).To(maxDecimalPlaces).OneWay();
            set.Bind(textInput).For(t => t.HintLabel.Hidden).To(hint).OneWay();
            set.Bind(textInput).For(t => t.EnabledInternal).To(enabledExpression).OneWay();
        }

        /// <summary>
        /// Binds the three linked fields of a profit/loss input. For each data source, the text and
        /// focus flag bind to caller expressions with no explicit mode, and the placeholder comes
        /// from a fixed language key through ToLanguage. Every parameter is required.
        /// </summary>
        public static void BindProfitLossTextInput<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            CiProfitLossTextInput profitLossTextInput,
            Expression<Func<TSource, object>> priceBind,
            Expression<Func<TSource, object>> pipsOrPointsBind,
            Expression<Func<TSource, object>> pnlBind,
            Expression<Func<TSource, object>> errorExpression,
            Expression<Func<TSource, object>> currencySymbol,
            Expression<Func<TSource, object>> priceIsFocus,
            Expression<Func<TSource, object>> pipsOrPointsIsFocus,
            Expression<Func<TSource, object>> pnlIsFocus,
            Expression<Func<TSource, object>> priceDecimalPlaces,
            Expression<Func<TSource, object>> pipsOrPointsDecimalPlaces,
            Expression<Func<TSource, object>> pnlDecimalPlaces
        )
        where TOwningTarget : class, IMvxBindingContextOwner
        where TSource : ITextSourceHolder
        {
            // Binding focus per field lets the view model read which of the three fields is active
            // and set it.
            set.Bind(profitLossTextInput.PriceDataSource).For(p => p.Text).To(priceBind);
            set.Bind(profitLossTextInput.PriceDataSource).For(p => p.IsFocus).To(priceIsFocus);
            set.Bind(profitLossTextInput.PriceDataSource).For(p => p.Placeholder).ToLanguage("Placeholders_Price");

            set.Bind(profitLossTextInput.PipsOrPointsDataSource).For(p => p.Text).To(pipsOrPointsBind);
            set.Bind(profitLossTextInput.PipsOrPointsDataSource ).For(p => p.IsFocus).To(pipsOrPointsIsFocus);
            set.Bind(profitLossTextInput.PipsOrPointsDataSource).For(p => p.Placeholder).ToLanguage("Placeholders_PipsOrPoints");

            set.Bind(profitLossTextInput.PnlDataSource).For(p => p.Text).To(pnlBind);
            set.Bind(profitLossTextInput.PnlDataSource).For(p => p.IsFocus).To(pnlIsFocus);
            set.Bind(profitLossTextInput.PnlDataSource).For(p => p.Placeholder).ToLanguage("Placeholders_PnL");

            // Enabled state is not a parameter. It comes from IsNotMarketOpen, which the lambda
            // compiles against the ITextSourceHolder constraint, so every TSource provides it.
            set.Bind(profitLossTextInput).For(p => p.EnabledInternal).To(vm => vm.IsNotMarketOpen);
            set.Bind(profitLossTextInput).For(p => p.ErrorTextInternal).To(errorExpression).OneWay();
            // One currencySymbol expression feeds three targets: the control's CurrencyName and
            // the CurrencyCode of the price and PnL sources. The pips-or-points source gets no
            // currency.
            set.Bind(profitLossTextInput).For(p => p.CurrencyName).To(currencySymbol);

            set.Bind(profitLossTextInput.PriceDataSource).For(p => p.CurrencyCode).To(currencySymbol);
            set.Bind(profitLossTextInput.PnlDataSource).For(p => p.CurrencyCode).To(currencySymbol);

            // Each field gets its own decimal-place limit, so price, pips or points, and PnL can
            // each use a different precision.
            set.Bind(profitLossTextInput.PriceDataSource).For(p => p.MaxDecimalPlaces).To(priceDecimalPlaces);
            set.Bind(profitLossTextInput.PnlDataSource).For(p => p.MaxDecimalPlaces).To(pnlDecimalPlaces);
            set.Bind(profitLossTextInput.PipsOrPointsDataSource).For(p => p.MaxDecimalPlaces).To(pipsOrPointsDecimalPlaces);
        }
    }
}
