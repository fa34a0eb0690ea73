/*
 * Builds theme definitions from two JSON files read through IFileHelper, using a resource path
 * prefix and the ThemeColors assembly. colors.json maps color names to hex codes. The subclass's
 * ThemesJsonName file holds an array of objects, each with Type, Enabled and Colors. Each object
 * becomes one TThemeDefinition in array order, with every color name it uses translated to a
 * Color.
 */
using System.Drawing;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Resources.Themes;
using MvvmCross.Plugin.Color;
using Newtonsoft.Json.Linq;

namespace FenvaRex.Mobile.Core.Services;

public abstract partial class ThemesResourcesProvider<TThemeDefinition, TTheme>
    where TThemeDefinition : ThemeDefinitionBase<TTheme>, new()
    where TTheme : struct, IConvertible
{
    private const string ThemesJsonResourcePath = "SOLRIRO.Shared.Abstractions.Resources.Themes.";
    private const string ColorsJsonName = "colors.json";
    
    private readonly IFileHelper _fileHelper;
    
    protected abstract string ThemesJsonName { get; }
    
    protected ThemesResourcesProvider(IFileHelper fileHelper)
    {
        _fileHelper = fileHelper;
    }

    public Task<IReadOnlyList<TThemeDefinition>> LoadDefinitions()
    {
        var loadedColors =  _fileHelper.DeserializeJsonFile<Dictionary<string, string>>(ColorsJsonName, ThemesJsonResourcePath, typeof(ThemeColors).Assembly); 
        var definitionsJArray =  _fileHelper.DeserializeJsonFile<JArray>(ThemesJsonName, ThemesJsonResourcePath, typeof(ThemeColors).Assembly);
        
        var result = new List<TThemeDefinition>();

        foreach (var jToken in definitionsJArray)
        {
            var jObject = (JObject) jToken;
            var themeDefinition = new TThemeDefinition
            {
                Type = GetThemeType(jObject), 
                Enabled = GetIsThemeEnabled(jObject),
                Colors = GetColorsDictionary(jObject, loadedColors),
            };

            result.Add(themeDefinition);
        }

        // All work is synchronous, so the task is already complete when returned.
        return Task.FromResult<IReadOnlyList<TThemeDefinition>>(result);
    }

    /// <summary>
    /// Key names come from UpDownThemeDefinition via nameof, so every theme file uses the keys
    /// Type, Enabled and Colors.
    /// </summary>
    private static bool GetIsThemeEnabled(JObject jObject) => (bool) jObject.Property(nameof(UpDownThemeDefinition.Enabled)).Value;

    /// <summary>
    /// Enum.Parse is case-sensitive here and throws on any name not in TTheme.
    /// </summary>
    private static TTheme GetThemeType(JObject jObject) => Enum.Parse<TTheme>(jObject.Property(nameof(UpDownThemeDefinition.Type)).Value.ToString());

    private static Dictionary<string, Color> GetColorsDictionary(JObject jObject, Dictionary<string, string> availableColors)
    {
        var result = new Dictionary<string, Color>();
        
        foreach (var property in ((JObject) jObject.Property(nameof(UpDownThemeDefinition.Colors)).Value).Properties())
        {
            var value = property.Value.ToString();
            // Example: a Colors entry "Background": "Primary" needs a "Primary" key in
            // colors.json. With "Primary": "#112233", the result maps Background to the parsed
            // color; without that key, loading fails with KeyNotFoundException.
            if (!availableColors.ContainsKey(value))
            {
                throw new KeyNotFoundException($"Theme color value for '{property.Name}' in {jObject.Property(nameof(UpDownThemeDefinition.Type)).Value} theme " +
                                               $"is empty or incorrect! It must have correct value based on keys from colors.json");
            }

            var colorCode = availableColors[value];
            result[property.Name] = MvxHexParser.ColorFromHexString(colorCode, true);
        }

        return result;
    }
}
