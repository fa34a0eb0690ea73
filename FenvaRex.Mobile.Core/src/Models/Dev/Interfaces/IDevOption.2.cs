/*
 * Declares a developer option identified by Key and flagged as nested or not.
 */
namespace FenvaRex.Mobile.Core.Models.Dev.Interfaces;

public interface IDevOption
{
    string Key { get; }

    bool IsNested { get; }
}
