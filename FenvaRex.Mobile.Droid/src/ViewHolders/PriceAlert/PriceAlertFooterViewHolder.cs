/*
 * Builds the footer row of the price alert list, which is a single button for adding an alert.
 * Once a data context is set, the button caption is copied from IPriceAlertFooterPO.Text and the
 * button is bound to AddPriceAlertCommand. The button is looked up lazily and cached, so it can be
 * reached from the binding path and also after the runtime's handle constructor.
 */
using System;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Interfaces;
using SOLRIRO.PriceAlerts.Application.PresentationObjects.Interfaces;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.PriceAlert
{
    public class PriceAlertFooterViewHolder : MvxRecyclerViewHolder
    {
        #region Private fields

        private CiButton _addPriceAlertButton;

        #endregion

        #region Constructors

        public PriceAlertFooterViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            // The caption is set before binding. SetTexts copies it once, so a later change to
            // Text does not reach the button.
            this.DelayBind(() =>
            {
                SetTexts();
                Bind();
            });
        }

        /// <summary>
        /// The Android runtime uses this constructor to wrap an existing Java object. It registers
        /// no delayed binding.
        /// </summary>
        protected PriceAlertFooterViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        #endregion

        #region Properties

        protected CiButton AddPriceAlertButton => _addPriceAlertButton ?? (_addPriceAlertButton = ItemView.FindViewById<CiButton>(Resource.Id.AddPriceAlertButton));

        #endregion

        #region Private methods

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<PriceAlertFooterViewHolder, IPriceAlertFooterPO> set = this.CreateBindingSet<PriceAlertFooterViewHolder, IPriceAlertFooterPO>();
            // With no For clause, the binding goes to the button's default binding target.
            set.Bind(AddPriceAlertButton).To(vm => vm.AddPriceAlertCommand);
            set.Apply();
        }

        private void SetTexts()
        {
            var dataContext = DataContext as IPriceAlertFooterPO;
            if (dataContext != null)
            {
                AddPriceAlertButton.Text = dataContext.Text;
            }
        }
        #endregion
    }
}
