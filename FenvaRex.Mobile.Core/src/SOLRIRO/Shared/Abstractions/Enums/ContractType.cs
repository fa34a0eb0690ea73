/*
 * Contract kinds with explicit values; Unknown is -1, so default(ContractType) is Live (0), not
 * Unknown.
 */
namespace SOLRIRO.Shared.Abstractions.Enums
{
    public enum ContractType
    {
        Unknown = -1,
        Live = 0,
        Demo = 1,
        Test = 2
    }
}
