/*
 * Shows two price labels whose formatted text comes from the view model. After the base
 * OnViewCreated, BindLabel finds each CiTextView by id. It binds the label's FormattedText to a
 * view-model expression, passing the value through FormattedTextConverter with a price-state
 * colour state manager, and applies each binding on its own.
 */
using System;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Core.Serialization;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Binding.BindingContext;
using Android.App;
using Android.Graphics;
using FenvaRex.Mobile.Droid.UILibrary.Span;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Models.FormattedText;
using System.Linq.Expressions;
using FenvaRex.Mobile.Core.StateManagers;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary
{
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.initialLoginContentFrame, false, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, AddToBackStack = true)]
    public class UILibraryLabelsFragment : FragmentBase<UILibraryLabelsViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_ui_library_labels;

        public override void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The sell and buy labels are bound the same way and differ only in their view id and
            // source property.
            BindLabel(Resource.Id.SellLabel, vm => vm.SellLabelFormattedText);
            BindLabel(Resource.Id.BuyLabel, vm => vm.BuyLabelFormattedText);
        }

        /// <summary>
        /// Uses a single binding for each label, with no binding set, so each one starts as soon as
        /// Apply is called. The expression returns object, so any view-model property can be passed
        /// in and the converter handles the actual type.
        /// </summary>
        private void BindLabel(int resourceId, Expression<Func<UILibraryLabelsViewModel, object>> vmFunc)
        {
            var textView = FragmentView.FindViewById<CiTextView>(resourceId);
            this.CreateBinding(textView)
                .For(v => v.FormattedText)
                .To(vmFunc)
                .WithConversion<FormattedTextConverter>(new SingleValueParameter
                {
                    StateManagerType = typeof(PriceStateColorStateManager)
                })
                .Apply();
        }
    }
}
