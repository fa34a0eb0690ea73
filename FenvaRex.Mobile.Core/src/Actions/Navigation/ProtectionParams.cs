namespace FenvaRex.Mobile.Core.Actions.Navigation
{
    /// <summary>
    /// A stop or limit the ticket opens with: its level, and its risk-management distance.
    /// </summary>
    public class ProtectionParams
    {
        public ProtectionParams(decimal? level, decimal distance)
        {
            Level = level;
            Distance = distance;
        }

        public decimal? Level { get; }

        public decimal Distance { get; }
    }
}
