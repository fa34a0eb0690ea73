namespace FenvaRex.Mobile.Core.Models
{
    /// <summary>
    /// A row of the linked accounts list: a section header, a separator or an account.
    /// </summary>
    public interface ILinkedAccountsElement
    {
    }
}
