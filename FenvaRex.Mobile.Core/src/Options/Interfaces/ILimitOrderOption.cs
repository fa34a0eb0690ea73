namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// A stop or limit option placed with a trade; on a knockout market it follows the level picked.
    /// </summary>
    public interface ILimitOrderOption
    {
        void SetKnockoutLevel(decimal? knockoutLevel);
    }
}
