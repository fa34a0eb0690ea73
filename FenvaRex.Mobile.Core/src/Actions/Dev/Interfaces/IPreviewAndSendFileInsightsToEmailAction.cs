using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Shows the collected usage insights and sends them by e-mail.
    /// </summary>
    public interface IPreviewAndSendFileInsightsToEmailAction
    {
        Task ExecuteAsync();
    }
}
