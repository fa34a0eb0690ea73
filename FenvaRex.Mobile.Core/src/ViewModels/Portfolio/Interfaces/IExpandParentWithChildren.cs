namespace FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces
{
    /// <summary>
    /// A tab whose parent rows can be expanded to show their children.
    /// </summary>
    public interface IExpandParentWithChildren
    {
        void SwitchoffExpanded();
    }
}
