/*
 * Turns a sequence of account types into a single string.
 */
using FenvaRex.Domain.Models.Enums;

namespace FenvaRex.Domain.Services.Interfaces;

public interface IAccountTypesNameProvider
{
    string Prepare(IEnumerable<AccountType> accountTypes);
}
