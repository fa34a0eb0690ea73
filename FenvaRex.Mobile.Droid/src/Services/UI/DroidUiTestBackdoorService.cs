/*
 * Adds a 1-by-1 pixel UI test backdoor control to the current Android activity, but only when the
 * base service reports it is enabled. AttachToView first creates the control once, with this
 * service as its data context, and removes it from any parent it already has. It then adds the
 * control as extra content to the current activity. The control and its layout parameters are kept
 * in fields and reused on later calls.
 */
using Android.App;
using Android.Runtime;
using Android.Views;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Droid.Controls.App;
using Microsoft.Maui.ApplicationModel;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Droid.Services.UI;

[ManualIoCRegistration]
public class DroidUiTestBackdoorService : UiTestBackdoorService
{
    #region members

    UiTestBackdoorControl _uiTestBackdoorControl;
    ViewGroup.LayoutParams _uiTestBackdoorControlParams;

    #endregion


    #region constructor

    public DroidUiTestBackdoorService(
        IInterestingItemsRepository interestingItemsRepository,
        IUserRepository userRepository,
        ICulturesRepository culturesRepository,
        IConfigService configService) : base(
        interestingItemsRepository,
        userRepository,
        culturesRepository,
        configService)
    {
    }

    #endregion


    #region overrides

    public override void AttachToView()
    {
        if (Enabled == false)
        {
            return;
        }

        // Detaching first matters because Android throws when a view that already has a parent is
        // added again.
        EnsureControlCreatedAndRemovedFormView();
        AddControlToView();
    }

    #endregion


    #region helpers

    void AddControlToView()
    {
        var activity = Platform.CurrentActivity;

        if (_uiTestBackdoorControlParams is null)
        {
            _uiTestBackdoorControlParams = new ViewGroup.LayoutParams(1, 1);
        }

        // With no current activity, the control stays created but detached until a later call.
        if (activity is null)
        {
            return;
        }

        activity.AddContentView(_uiTestBackdoorControl, _uiTestBackdoorControlParams);
    }

    void EnsureControlCreatedAndRemovedFormView()
    {
        if (_uiTestBackdoorControl is null)
        {
            _uiTestBackdoorControl = new UiTestBackdoorControl(Application.Context);
            _uiTestBackdoorControl.DataContext = this;
        }

        var parent = _uiTestBackdoorControl.Parent as ViewGroup;
        parent?.RemoveView(_uiTestBackdoorControl);
    }

    #endregion
}
