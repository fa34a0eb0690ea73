/*
 * Keeps the DryIoc resolver passed in at construction; Initialize has an empty body, so a call at
 * app start changes no state.
 */
using DryIoc;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Config
{
    public class AppStartInitializer : IAppStartInitializer
    {
        private readonly IResolver _resolver;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppStartInitializer(IResolver resolver)
        {
            _resolver = resolver;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
        }
    }
}
