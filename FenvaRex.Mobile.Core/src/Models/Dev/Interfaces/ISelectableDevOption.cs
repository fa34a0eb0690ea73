/*
 * Declares a switchable developer option: a read-write IsEnabled flag, an Action<bool> for
 * changes, and a list of child options.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Dev.Interfaces
{
    public interface ISelectableDevOption : IDevOption
    {
        bool IsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        Action<bool> ChangedAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The children are typed IDevOption, so each one can itself be a clickable or a selectable
        /// option.
        /// </summary>
        IList<IDevOption> NestedOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
