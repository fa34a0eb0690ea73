/*
 * Holds a settable async callback that takes a TResult.
 */
using System;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Navigation
{
    public interface IResultParameter<TResult>
    {
        Func<TResult, Task> OnResult { get; set; }
    }
}
