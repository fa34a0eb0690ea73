namespace SOLRIRO.Shared.Abstractions.PresentationObjects.Account
{
    using global::FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    /// <summary>
    /// Defines the <see cref="IAccountSwitcherPO" />
    /// </summary>
    public interface IAccountSwitcherPO : IPOBase
    {
        /// <summary>
        /// Gets the <see cref="string" />
        /// </summary>
        string Text { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets a value indicating whether account switcher is enabled.
        /// </summary>
        bool ExpandEnabled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Updates the text properties and notifies any observing strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task UpdateText();

        /// <summary>
        /// Updates all properties and notifies any observing strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task UpdateAllProperties();
    }
}
