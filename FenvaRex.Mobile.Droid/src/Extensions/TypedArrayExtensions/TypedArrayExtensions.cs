/*
 * Reads an enum value from a TypedArray of view attributes. It falls back to the given default
 * when the attribute is missing or not a decimal integer, when the number is not a defined member
 * of the enum, or when reading it throws.
 */
using System;
using System.Linq;
using Android.Content.Res;
using Android.Content;
using NLog;
using Android.Util;

namespace FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions
{
    public static class TypedArrayExtensions
    {
        private static Logger AnotarLogger = LogManager.GetLogger(typeof(TypedArrayExtensions).FullName);

        public static T GetEnum<T>(this TypedArray typedArray, int index, T defaultValue) where T : System.Enum
        {
            try
            {
                TypedValue typeValue = new TypedValue();
                typedArray.GetValue(index, typeValue);

                // Attribute values stored as references or other data types are rejected here
                // instead of being converted.
                if (typeValue.Type != DataType.IntDec || !typedArray.HasValue(index))
                {
                    return defaultValue;
                }

                int enumValue = typedArray.GetInteger(index, (int)(object)defaultValue);
                // An integer such as 7 that has no matching member in T also yields defaultValue.
                if (System.Enum.IsDefined(typeof(T), enumValue) == true)
                {
                    return (T)(object)enumValue;
                }
                else
                {
                    return defaultValue;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged at info level and swallowed, so callers always receive a
                // value.
                string logMessage = $"Retrieving enum from Attributes FAILED because of \"{ex.Message}\"." +
                $" Default value \"{defaultValue.ToString()}\" has been returned.";
                AnotarLogger.Info(logMessage);
                return defaultValue;
            }
        }
    }
}
