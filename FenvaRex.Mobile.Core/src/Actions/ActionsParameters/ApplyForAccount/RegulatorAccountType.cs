namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.ApplyForAccount
{
    /// <summary>
    /// The kind of account an option on the account options screen applies for.
    /// </summary>
    public enum RegulatorAccountType
    {
        Live,
        Demo
    }
}
