/*
 * Keeps standard user defaults in step with the iCloud account. The current identity token is
 * stored under one fixed key when an account is signed in, and the key is cleared when none is.
 */
using System;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Foundation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.iOS.Services
{
    public class iOSPlatformCleanService : IPlatformCleanService
    {
        public void Clean()
        {
            // Any exception from archiving or from defaults is caught and dropped, so Clean never
            // throws to its caller.
            try
            {
                var ubiquityIdentityToken = Foundation.NSFileManager.DefaultManager.UbiquityIdentityToken;

                if (ubiquityIdentityToken != null)
                {
                    // The token is an opaque object, so it is archived to NSData before it goes
                    // into defaults. Synchronize then asks defaults to persist it at once.
                    var archivedObject = NSKeyedArchiver.ArchivedDataWithRootObject(ubiquityIdentityToken);
                    var key = new NSString(@"Sam");
                    var default0 = NSUserDefaults.StandardUserDefaults;
                    default0.SetValueForKey(archivedObject, key);
                    default0.Synchronize();
                }
                else
                {
                    // With no signed-in iCloud account the token is null, and removing the key
                    // stops an earlier token from lingering.
                    var key = new NSString(@"Sam");
                    var default0 = NSUserDefaults.StandardUserDefaults;
                    default0.RemoveObject(key);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
