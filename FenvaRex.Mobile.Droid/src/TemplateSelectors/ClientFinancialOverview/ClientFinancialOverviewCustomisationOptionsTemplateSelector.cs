/*
 * Gives every item, whatever its type, the OptionView layout as its view type, and GetItemLayoutId
 * returns that view type unchanged as the layout id, so the list uses a single layout throughout.
 */
using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.ClientFinancialOverview
{
    public class ClientFinancialOverviewCustomisationOptionsTemplateSelector : IMvxTemplateSelector
    {
        private const int OptionView = Resource.Layout.Layout_ActivityButtonOption;

        public int ItemTemplateId { get; set; }

        // Return the resourceId for the layout to be used for this item
        public int GetItemViewType(object forItemObject)
        {
            return forItemObject is ClientFinancialOverviewCustomisationOptionPO
                ? OptionView
                : OptionView;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }
    }
}
