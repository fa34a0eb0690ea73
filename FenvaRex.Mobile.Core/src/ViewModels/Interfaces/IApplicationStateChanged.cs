namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using FenvaRex.Mobile.Core.Enums;

    ///<summary>
    ///    Defines the <see cref="IApplicationStateChanged" />
    ///</summary>
    public interface IApplicationStateChanged
    {
        #region Methods

        /// <summary>
        ///     Called when Application State Changed
        /// </summary>
        /// <param name="state">    The State to Inform.</param>
        /// <returns>
        ///     The <see cref="Task" />
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ApplicationStateChanged(ApplicationState state);

        #endregion
    }
}
