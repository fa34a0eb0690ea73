using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Helpers
{
    /// <summary>
    /// Reads files and streams as text and deserializes JSON files.
    /// </summary>
    public interface IFileHelper
    {
        /// <summary>
        /// The assembly parameter defaults to null when the caller does not supply one.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        T DeserializeJsonFile<T>(string fileName, string jsonResourcePath, Assembly assembly = null);

        /// <summary>
        /// Returns the file content as a string, located by name and resource path.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        string ReadFile(string fileName, string resourcePath, Assembly assembly = null);

        /// <summary>
        /// Reads the whole stream into a single string.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        string ReadStream(Stream stream);

        /// <summary>
        /// The full name of the embedded resource whose name ends with the given file name.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        string GetResourceName(string fileName);

        /// <summary>
        /// Opens the embedded resource of the given full name.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        Stream GetEmbeddedResourceStream(string resourceName);
    }
}
