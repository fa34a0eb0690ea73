/*
 * Holds one signal market's id, name and favourite details as fixed values behind
 * ISignalMarketInfo; the constructor stores the four values and each getter returns its value as
 * given.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models.Signals
{
    internal class SignalMarketInfo : ISignalMarketInfo
    {
        private readonly int _id;
        private readonly string _name;
        /// <summary>
        /// Both favourite fields are nullable, so a null passed to the constructor stays null and
        /// is kept apart from false or any id.
        /// </summary>
        private readonly bool? _myFavourite;
        private readonly int? _favouriteId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SignalMarketInfo(int id, string name, bool? myFavourite, int? favouriteId)
        {
            _id = id;
            _name = name;
            _myFavourite = myFavourite;
            _favouriteId = favouriteId;
        }

        public int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _id; }
        }
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _name; }
        }
        public bool? MyFavourite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _myFavourite; }
        }
        public int? FavouriteId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _favouriteId; }
        }
    }
}
