/*
 * Builds an NLog rule that sends events from every logger within the level range to a
 * BackdoorsLogTarget, but only when the message contains one of three tags.
 */
using NLog;
using NLog.Config;
using NLog.Conditions;
using NLog.Filters;
using NLog.Targets;

namespace FenvaRex.Mobile.BackdoorsLog;

public partial class BackdoorsLogRule : LoggingRule
{
    public BackdoorsLogRule(LogLevel minLevel, LogLevel maxLevel) : base("*", minLevel, maxLevel, new BackdoorsLogTarget())
    {
        // Events that match no filter are dropped.
        FilterDefaultAction = FilterResult.Ignore;
        SetRules();
    }
    
    private void SetRules()
    {
        Filters.Add(LogIfMessageContains("[BackdoorLog]"));
        Filters.Add(LogIfMessageContains("[NEW REQUEST]"));
        Filters.Add(LogIfMessageContains("[RESPONSE FOR]"));
    }

    private static ConditionBasedFilter LogIfMessageContains(string expectedMessagePart)
    {
        var filter = new ConditionBasedFilter();
        filter.Action = FilterResult.Log;
        // For example, "[NEW REQUEST]" yields contains('${message}', '[NEW REQUEST]').
        filter.Condition = $"contains('${{message}}', '{expectedMessagePart}')";

        return filter;
    }
}
