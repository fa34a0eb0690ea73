/*
 * Extension methods for EditText that tint the text caret in a way that depends on the OS version,
 * and that rewrite the input filter array. After a filter method runs, at most one filter of the
 * affected type remains.
 */
using System.Linq;
using Android.Text;
using Android.Widget;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Droid.Utilities;
using AndroidX.Core.Content;
using System.Collections.Generic;
using NLog;
using Java.Lang;
using Object = Java.Lang.Object;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace FenvaRex.Mobile.Droid.UILibrary.TextInputs
{
	public static class EditTextExtensions
	{
		private static readonly Logger AnotarLogger = LogManager.GetLogger(typeof(EditTextExtensions).FullName);

		/// <summary>
		/// Three handlers are keyed by build version. The oldest reads private TextView fields by
		/// reflection: first the cursor drawable resource id, then the editor object. It then
		/// replaces the editor's cursor drawable array with a tinted copy. The Pie entry does
		/// nothing. The Q entry tints the public TextCursorDrawable.
		/// </summary>
		public static void TrySetCursorDrawable(this EditText editText, Color caretColor)
		{
			//https://stackoverflow.com/questions/25996032/how-to-change-programmatically-edittext-cursor-color-in-android
			CompatUtility.Run((BuildVersionCodes.OMr1, () =>
			{
				// Reflection failures are logged and swallowed, so the caret keeps its default
				// color and styling goes on.
				try
				{
					var cls = Class.FromType(typeof(TextView));
					var field = cls.GetDeclaredField("mCursorDrawableRes");
					field.Accessible = true;
					var drawableResId = field.GetInt(editText);

					var field2 = cls.GetDeclaredField("mEditor");
					field2.Accessible = true;
					var editor = field2.Get(editText);

					var drawable = ContextCompat.GetDrawable(editText.Context, drawableResId);
					// SrcIn keeps the drawable's shape and replaces its color with caretColor.
					drawable.SetColorFilter(new PorterDuffColorFilter(caretColor, PorterDuff.Mode.SrcIn));
					// Both array entries are the same tinted drawable instance.
					var drawables = new Drawable[] { drawable, drawable };

					var field3 = editor.Class.GetDeclaredField("mCursorDrawable");
					field3.Accessible = true;

					field3.Set(editor, drawables);
				}
				catch (System.Exception e)
				{
					AnotarLogger.ErrorException("Method: 'Void TrySetCursorDrawable(EditText, Color)'. Line: ~63. Setting cursor color failed", e);
				}
			}),
			(BuildVersionCodes.Pie, EmptyHandlers.Empty),
			(BuildVersionCodes.Q, () =>
			{
				// Mutate gives this view its own drawable state, so the tint does not spread to
				// other views sharing the drawable.
				var drawable = editText.TextCursorDrawable.Mutate();
				drawable.SetColorFilter(new PorterDuffColorFilter(caretColor, PorterDuff.Mode.SrcIn));
				editText.TextCursorDrawable = drawable;
			}));
		}

		/// <summary>
		/// Removes every length filter and appends one for value only when value is positive; other
		/// filters keep their order. Example: [digits, length 10] with 5 becomes [digits, length
		/// 5], and with -1 it becomes [digits].
		/// </summary>
		public static void SetMaxLength(this EditText editText, int value)
		{
			var filters = editText.GetFilters()?.ToList() ?? new List<IInputFilter>();

			var oldFilters = filters.OfType<InputFilterLengthFilter>().ToList();
			if (oldFilters.Any())
				filters.RemoveRange(oldFilters);

			IEnumerable<IInputFilter> newFilters = value > 0
				? filters.Concat(new[] { new InputFilterLengthFilter(value) })
				: filters;

			editText.SetFilters(newFilters.ToArray());
		}

		public static void AddFilter<T>(this EditText editText, T inputFilter) where T : IInputFilter
		{
			var filters = editText.GetFilters()?.ToList() ?? new List<IInputFilter>();

			// OfType<T> also matches subclasses of T; the new filter is appended at the end.
			var oldFilters = filters.OfType<IInputFilter>().OfType<T>().ToList();
			if (oldFilters.Any())
				filters.RemoveRange(oldFilters);

			filters.Add(inputFilter);
			editText.SetFilters(filters.ToArray());
		}
	}
}
