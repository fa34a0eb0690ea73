/*
 * Holds a border's radius, thickness, dash width and dash gap. Each is converted from dp to pixels
 * through the context's DpToPx extension, and null means the value was not given. Values come
 * either from the public constructor's optional ints or from FromString. FromString splits a
 * string on underscores into radius, thickness, dash width and dash gap, in that order.
 */
using Android.Content;
using FenvaRex.Mobile.Droid.Extensions;
using System;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class BorderProperties
    {
        private const string Separator = "_";
        private const int BorderRadiusIndex = 0;
        private const int BorderThicknessIndex = 1;
        private const int DashWidthIndex = 2;
        private const int DashGapIndex = 3;

        private readonly Context _context;
        private readonly string[] _parametersArrays;

        public BorderProperties(Context context, int? borderRadius = null, int? borderThickness = null, int? dashWidth = null, int? dashGap = null)
        {
            _context = context;

            BorderRadius = GetPixels(borderRadius);
            BorderThickness = GetPixels(borderThickness);
            DashWidth = GetPixels(dashWidth);
            DashGap = GetPixels(dashGap);
        }

        private BorderProperties(Context context, string parameters)
        {
            _context = context;

            _parametersArrays = parameters.Split(Separator);

            Convert();
        }

        public int? BorderRadius { get; private set; }

        public int? BorderThickness { get; private set; }

        public int? DashWidth { get; private set; }

        public int? DashGap { get; private set; }

        private void Convert()
        {
            // Index 0 is read without a length check, because Split always returns at least one
            // element. An empty or non-numeric first entry gives a null radius. For example, "8_2"
            // gives radius 8 dp and thickness 2 dp as pixels, and leaves both dash values null.
            BorderRadius = GetPixels(_parametersArrays[BorderRadiusIndex]);

            if (_parametersArrays.Length > BorderThicknessIndex)
            {
                BorderThickness = GetPixels(_parametersArrays[BorderThicknessIndex]);
            }

            if (_parametersArrays.Length > DashWidthIndex)
            {
                DashWidth = GetPixels(_parametersArrays[DashWidthIndex]);

                if (_parametersArrays.Length > DashGapIndex)
                {
                    DashGap = GetPixels(_parametersArrays[DashGapIndex]);
                }
            }
        }

        private int? GetPixels(string value)
        {
            // A segment that does not parse, such as "abc" or the empty text between two
            // underscores, becomes null instead of throwing.
            if (!int.TryParse(value, out var intValue))
            {
                return null;
            }

            return _context.DpToPx(intValue);
        }

        private int? GetPixels(int? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return _context.DpToPx(value.Value);
        }

        public static BorderProperties FromString(Context context, string parameters)
        {
            return new BorderProperties(context, parameters);
        }
    }
}
