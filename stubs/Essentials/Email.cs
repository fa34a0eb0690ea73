// Stand-in for Xamarin.Essentials e-mail composing: no mail app here, the message is logged.
using NLog;

namespace Xamarin.Essentials
{
    public class EmailAttachment
    {
        public EmailAttachment(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; } = new List<string>();

        public List<EmailAttachment> Attachments { get; set; } = new List<EmailAttachment>();
    }

    /// <summary>The composed message is logged with its attachments' paths.</summary>
    public static class Email
    {
        private static readonly Logger Log = LogManager.GetLogger(nameof(Email));

        public static Task ComposeAsync(EmailMessage message)
        {
            Log.Info("E-mail compose to {0}: {1} ({2})\n{3}", string.Join(", ", message.To), message.Subject, string.Join(", ", message.Attachments.Select(a => a.FullPath)), message.Body);
            return Task.CompletedTask;
        }
    }
}
