/*
 * Operating systems for registration; values start at 1, so 0 is unnamed.
 */
namespace SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO
{
    public enum SynevelOsType
    {
        Android = 1,
        iOS = 2
    }
}
