using System;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console head of the app: starts it as a platform head does, then runs its view on the
    /// console until "quit" or the end of the input.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var view = new ConsoleView(Console.Out);
            try
            {
                HostStart.Start(view);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine($"The start stopped: {exception.GetBaseException().Message}");
                return 1;
            }

            view.Run(Console.In);
            return 0;
        }
    }
}
