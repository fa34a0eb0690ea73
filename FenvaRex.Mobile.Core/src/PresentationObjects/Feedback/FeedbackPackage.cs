namespace FenvaRex.Mobile.Core.PresentationObjects.Feedback
{
    /// <summary>
    /// What goes with the feedback text when it is sent: the application version.
    /// </summary>
    public class FeedbackPackage
    {
        public string Version { get; set; }
    }
}
