namespace FenvaRex.Mobile.Core.Validators.Base
{
    /// <summary>
    /// The base of the crypto orders' validators: rules with error ids over the crypto order's properties.
    /// </summary>
    public abstract class CryptoOrderValidatorBase<T> : ValidatorBase<T>
    {
    }
}
