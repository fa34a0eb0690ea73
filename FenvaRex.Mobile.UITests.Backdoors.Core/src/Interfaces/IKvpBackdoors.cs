/*
 * Declares a single string-in, string-out contract for setting kvps.
 */
using System.Text.Json.Serialization;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces
{
    public interface IKvpBackdoors
    {   
        string SetKvps(string kvpsDict);
    }
}
