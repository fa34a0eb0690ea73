/*
 * Immutable description of one action sheet entry: a numeric id, a title, an optional asynchronous
 * action and a color constant key, all fixed by the constructors and exposed through read-only
 * properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Common
{
	public partial class ActionSheetOption : POBase, IActionSheetOption
	{
		private readonly int _id;
		private readonly string _title;
		private readonly Func<Task> _action;
		private readonly string _colorConstant;

		/// <summary>
		/// This overload leaves Action null, so any code that invokes Action must allow for that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ActionSheetOption(int id, string title, string colorConstant = "defaultActionSheetTitleColor")
		{
			_id = id;
			_title = title;
			_colorConstant = colorConstant;
		}

		/// <summary>
		/// colorConstant falls back to the same default key as the other constructor when omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ActionSheetOption(int id, string title, Func<Task> action, string colorConstant = "defaultActionSheetTitleColor")
		{
			_id = id;
            _title = title;
            _action = action;
			_colorConstant = colorConstant;
        }

        public int Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _id;
		}

		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _title;
		}

		public Func<Task> Action
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _action;
		}

		public string ColorConstant
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _colorConstant;
		}
	}
}
