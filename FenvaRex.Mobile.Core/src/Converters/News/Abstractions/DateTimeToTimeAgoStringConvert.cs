/*
 * Abstract base for DateTime-to-string converters that takes two services through IInjector. The
 * localization provider is exposed to subclasses, while the Humanizer date strategy is kept
 * private. Each Inject overload stores only its own service.
 */
using Humanizer;
using MvvmCross.Converters;
using System;

using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.News.Abstractions
{
    public abstract class DateTimeToTimeAgoStringConvert : MvxValueConverter<DateTime, string>, IInjector<ILocalizationProvider>, IInjector<IDateTimeHumanizeStrategy>
    {
        private const int OneMinute = 1;

        protected ILocalizationProvider LocalizationProvider;
        IDateTimeHumanizeStrategy _strategy;

        public void Inject(ILocalizationProvider service)
        {
            LocalizationProvider = service;
        }

        public void Inject(IDateTimeHumanizeStrategy service)
        {
            _strategy = service;
        }
    }
}
