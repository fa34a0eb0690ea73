namespace SOLRIRO.FenvaRex.Core.Mappers.DataTypes
{
    public static class StaticMappers
    {
        /// <summary>
        /// No data-type mapper is defined in this tree, so there is nothing to register yet.
        /// </summary>
        public static void Register()
        {
        }
    }
}
