using UIKit;

namespace FenvaRex.Mobile.iOS
{
    /// <summary>
    /// Process entry type; it only hands control to UIKit.
    /// </summary>
    public class Application
    {
        /// <summary>
		/// This is the main entry point of the application.
		/// </summary>
		static void Main(string[] args)
        {
            // if you want to use a different Application Delegate class from "AppDelegate"
            // you can specify it here.
            UIApplication.Main(args, null, "AppDelegate");
        }
    }
}
