using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

/// <summary>
/// A registration the server could not take; the message is for the user.
/// </summary>
public class OnboardingException : CiException
{
    public OnboardingException(string message) : base(message)
    {
    }
}
