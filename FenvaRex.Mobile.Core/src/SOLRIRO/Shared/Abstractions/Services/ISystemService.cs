/*
 * Opens the system settings or the notification settings; each async call returns a bool.
 */
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Services
{
    public interface ISystemService
    {        
        Task<bool> OpenSystemSettings();        
        Task<bool> OpenNotificationSettings();
    }
}
