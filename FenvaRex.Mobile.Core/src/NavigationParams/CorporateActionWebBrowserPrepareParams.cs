/*
 * Web browser navigation parameters for one corporate action, adding a title and its numeric id to
 * the token and post URL.
 */
namespace FenvaRex.Mobile.Core.NavigationParams;

public class CorporateActionWebBrowserPrepareParams : SecureMessagesWebBrowserPrepareParams
{
    public CorporateActionWebBrowserPrepareParams(string title, string token, string postUrl, int corporateActionId) : base(
        token, postUrl)
    {
        Title = title;
        CorporateActionId = corporateActionId;
    }

    public int CorporateActionId { get; }
}
