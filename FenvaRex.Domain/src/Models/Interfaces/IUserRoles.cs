/*
 * Plain flags for the roles a user holds, read through IUser.Roles rather than the obsolete
 * per-role flags on IUser.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IUserRoles
    {
        bool IsNfaUser { get; }
        bool IsMetaTraderUser { get; }
        bool IsDMAUser { get; }
        bool IsCashEquityUser { get; }
        bool IsCryptoUser { get; }
        bool IsObsatoTradingUser { get; }
        bool IsDigitalGoldUser { get; }
    }
}
