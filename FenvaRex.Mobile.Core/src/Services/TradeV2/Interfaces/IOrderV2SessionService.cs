/*
 * Tracks V2 order sessions by ID and type. One set of calls takes a nullable ID. Another takes a
 * non-null ID and stores a session model, which TryGetSessionModel reads back and ReleaseSession
 * drops. It also returns an MvvmCross view model for the order session.
 */
using FenvaRex.Mobile.Core.Enums.TradeV2;
using System;
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Interfaces
{
    public interface IOrderV2SessionService
    {
        OrderV2SessionType? GetActiveSessionType(Guid? sessionId);
        void StartSession(Guid? sessionId, OrderV2SessionType sessionType);
        void EndSession(Guid? sessionId);

        OrderV2SessionType? GetActiveSessionType();

        void StartSession(Guid sessionId, OrderV2SessionType sessionType, object sessionModel);

        bool TryGetSessionModel(Guid sessionId, out object sessionModel);

        void ReleaseSession(Guid sessionId);

        Task<IMvxViewModel> GetOrderV2SessionViewModel();
    }
}
