namespace SOLRIRO.FenvaRex.Services.Dralelia.Ioc
{
    /// <summary>
    /// What the Core's DraleliaAssemblyModule needs to find this assembly among the loaded ones.
    /// </summary>
    public static class DependencyRegistration
    {
        /// <summary>
        /// Matches the name of this assembly (and no other), for the module's sweeps over it.
        /// </summary>
        public const string DraleliaAssemblyPatternName = @"^SOLRIRO\.FenvaRex\.Services\.Dralelia$";
    }
}
