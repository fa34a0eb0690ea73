using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common
{
    /// <summary>
    /// Marks a type to be registered as a single shared instance.
    /// </summary>
    public class SingleInstanceIoCRegistrationAttribute : Attribute
    {
        private readonly bool _autoActivate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingleInstanceIoCRegistrationAttribute(bool autoActivate = false, bool registerAsSelf = false, bool IsOverridableInTestEnv = false, bool beRegisteredLazily = true)
        {
            _autoActivate = autoActivate;
            // A type not registered lazily is made when the container starts.
            _autoActivate |= !beRegisteredLazily;
            RegisterAsSelf = registerAsSelf;
            this.IsOverridableInTestEnv = IsOverridableInTestEnv;
        }

        /// <summary>
        /// Whether a test environment may register its own implementation in its place.
        /// </summary>
        public bool IsOverridableInTestEnv { get; }

        public bool RegisterAsSelf { get; }

        public bool AutoActivate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _autoActivate; }
        }
    }
}
