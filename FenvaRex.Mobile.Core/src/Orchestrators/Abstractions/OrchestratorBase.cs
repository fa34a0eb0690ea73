using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Orchestrators.Abstractions
{
    /// <summary>
    /// Base class that stores one subject of type TSubject for a derived orchestrator.
    /// </summary>
    public abstract class OrchestratorBase<TSubject>
    {
        private readonly TSubject _subject;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected OrchestratorBase(TSubject subject)
        {
            _subject = subject;
        }

        /// <summary>
        /// Read-only to derived classes; the subject given to the constructor.
        /// </summary>
        protected TSubject Subject { [MethodImpl(MethodImplOptions.NoInlining)] get => _subject; }
    }
}
