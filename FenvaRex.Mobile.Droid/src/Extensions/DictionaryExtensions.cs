/*
 * Turns a state-to-color map into the parallel arrays a ColorStateList constructor takes, with
 * each key becoming a one-element state set.
 */
using Android.Graphics;
using System.Collections.Generic;
using System.Linq;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class DictionaryExtensions
    {
        public static (int[][] states, int[] colors) GetStatesAndColors(this IDictionary<int, Color> colorsForStates)
        {
            if (colorsForStates == null)
            {
                return (null, null);
            }

            // Pairing relies on Keys and Values enumerating in the same order, so state i maps to
            // color i.
            var states = colorsForStates.Keys.Select(state => new[] { state }).ToArray();
            var colors = colorsForStates.Values.Select(color => (int)color).ToArray();
            return (states, colors);
        }
    }
}
