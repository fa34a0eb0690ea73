namespace FenvaRex.Mobile.Core.Actions.Navigation.Parameters
{
    /// <summary>
    /// What a modal hands back as it closes: how far to go back, and the snackbar telling how the
    /// modal's work ended.
    /// </summary>
    public class DismissModalParam
    {
        public DismissModalParam(NavigationApproach navigationApproach, string title, string message, bool isErrorResult = false)
        {
            NavigationApproach = navigationApproach;
            Title = title;
            Message = message;
            IsErrorResult = isErrorResult;
        }

        public NavigationApproach NavigationApproach { get; }

        public string Title { get; }

        public string Message { get; }

        public bool IsErrorResult { get; }
    }
}
