/*
 * Acts as the PresentationContextProvider that the secure browser service gives its iOS web
 * authentication sessions. It joins NSObject, the AuthenticationServices protocol and the app's
 * IPresentationAnchorService.
 */
using AuthenticationServices;
using Foundation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.iOS.Services
{
    [SingleInstanceIoCRegistration()]
    public class PresentationAnchorService
        :
            NSObject,
            IASWebAuthenticationPresentationContextProviding,
            IPresentationAnchorService
    {
    }
}
