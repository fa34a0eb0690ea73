using System;
using System.Collections.Generic;
using System.Globalization;
using FenvaRex.Mobile.Core.Services;

namespace FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails
{
    /// <summary>
    /// A price difference as text with its sign in front ("+1.25", "-0.5").
    /// </summary>
    public static class PriceHelper
    {
        public static string PrependSignValueToPrice(decimal price) =>
            (price > 0 ? "+" : string.Empty) + price.ToString(CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Runs a screen's steps one after the other while the screen shows itself busy.
    /// </summary>
    public class CoroutineHandler
    {
        private readonly ScreenBusyHandler _busyHandler;
        private readonly List<Action> _actions = new List<Action>();

        private CoroutineHandler(ScreenBusyHandler busyHandler)
        {
            _busyHandler = busyHandler;
        }

        public static CoroutineHandler CreateInstance(ScreenBusyHandler busyHandler) => new CoroutineHandler(busyHandler);

        public CoroutineHandler AddAction(Action action)
        {
            _actions.Add(action);
            return this;
        }

        public void Start()
        {
            _busyHandler.Screen.IsBusy = true;
            try
            {
                foreach (var action in _actions)
                    action();
            }
            finally
            {
                _busyHandler.Screen.IsBusy = false;
            }
        }
    }
}
