using System.Text;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class PreferenceKeyExtensions
    {
        /// <summary>
        /// The client-preference form of a member name, in the style of the domain's
        /// ClientPreferencesKeys: "NavigationMode" becomes "NAVIGATION_MODE".
        /// </summary>
        public static string ToPreferenceKey(this string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            var builder = new StringBuilder(name.Length + 8);
            for (var i = 0; i < name.Length; i++)
            {
                var c = name[i];
                if (i > 0 && char.IsUpper(c) && (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]))))
                {
                    builder.Append('_');
                }

                builder.Append(char.ToUpperInvariant(c));
            }

            return builder.ToString();
        }
    }
}
