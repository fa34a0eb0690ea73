/*
 * Values equal OR'd channel bits, Email 1, Sms 2, push 4, so EmailAndPushNotification is 5.
 */
namespace FenvaRex.Domain.Enums
{
    public enum AlertNotificationMethod
    {
        Email = 1,
        Sms = 2,
        EmailAndSms,
        PushNotification,
        EmailAndPushNotification,
        SmsAndPushNotification,
        EmailAndSmsAndPushNotification
    }
}
