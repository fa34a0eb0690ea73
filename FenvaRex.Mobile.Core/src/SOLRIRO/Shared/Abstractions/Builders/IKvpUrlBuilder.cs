/*
 * Builds a URL string from an interesting-items key in two forms: one with user information and
 * one as a regular link.
 */
namespace SOLRIRO.Shared.Abstractions.Builders
{
    public interface IKvpUrlBuilder
    {
        string BuildWithUserInformation(string interestingItemsKey);
        
        string BuildRegularLink(string interestingItemsKey);
    }
}
