using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps.Base
{
    /// <summary>
    /// Base class for transaction request maps. Each subclass must implement Register.
    /// </summary>
    public abstract class TransactionRequestMapBase : IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract void Register();

        /// <summary>
        /// Protected read-only fields, assigned once by this constructor and shared with
        /// subclasses.
        /// </summary>
        protected readonly IUserRepository UserRepository;
        protected readonly IMapper Mapper;

        /// <summary>
        /// Protected, so only derived maps can create one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TransactionRequestMapBase(IMapper mapper, IUserRepository userRepository)
        {
            Mapper = mapper;
            UserRepository = userRepository;
        }
    }
}
