namespace FenvaRex.Mobile.Core.Models.Knockouts
{
    /// <summary>
    /// Wraps a single flag so call sites name their intent. True and False build a new instance on
    /// each access, so compare by the property, not by reference.
    /// </summary>
    public class KnockoutLevelsShouldSelectDefaultParam
    {
        private readonly bool _shouldSelectDefaultKnockoutLevelIfNeeded;

        public KnockoutLevelsShouldSelectDefaultParam(bool shouldSelectDefaultKnockoutLevelIfNeeded)
        {
            _shouldSelectDefaultKnockoutLevelIfNeeded = shouldSelectDefaultKnockoutLevelIfNeeded;
        }

        public static KnockoutLevelsShouldSelectDefaultParam True =>
            new KnockoutLevelsShouldSelectDefaultParam(true);

        public static KnockoutLevelsShouldSelectDefaultParam False =>
            new KnockoutLevelsShouldSelectDefaultParam(false);

        public bool ShouldSelectDefaultKnockoutLevelIfNeeded => _shouldSelectDefaultKnockoutLevelIfNeeded;
    }
}
