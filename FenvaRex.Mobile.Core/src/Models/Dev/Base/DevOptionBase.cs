/*
 * Base for developer-menu options: a key and a nested flag, which only derived classes can change
 * after construction.
 */
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Models.Dev.Base
{
    public abstract class DevOptionBase : IDevOption
    {
        protected DevOptionBase(string key = "", bool isNested = false)
        {
            Key = key;
            IsNested = isNested;
        }

        public string Key { get; protected set; }

        public bool IsNested { get; protected set; }
    }
}
