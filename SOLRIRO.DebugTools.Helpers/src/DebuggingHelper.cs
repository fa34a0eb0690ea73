/*
 * Debug-logging helpers that describe the calling object and method, timings and property values,
 * sending every line through Output to the one sink set by SetOutputTarget; until a sink is set,
 * messages are dropped. PrintWithCallerName is the core: it applies the name filter lists,
 * prefixes data attached with SetInstanceData, and can add a timestamp and a short call trace
 * built from the stack, while the other Print overloads route into it. The timing helpers run an
 * action synchronously and report its duration at once or as an average over a batch. All state
 * sits in static dictionaries shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SOLRIRO.DebugTools.Helpers {
    [ExcludeFromCodeCoverage]
    public static partial class DebuggingHelper {
        /// <summary>
        /// Collected sample durations in milliseconds per AverageTime name, emptied each time a
        /// batch is reported.
        /// </summary>
        private static readonly IDictionary<string, List<double>> TimesAvg = new Dictionary<string, List<double>>();
        /// <summary>
        /// Per-object tags printed before each PrintWithCallerName line; a later SetInstanceData
        /// call for the same object replaces the array.
        /// </summary>
        private static readonly Dictionary<object, object[]> InstanceData = new Dictionary<object, object[]>();
        /// <summary>
        /// Null until SetOutputTarget is called; each call replaces the previous sink.
        /// </summary>
        private static Action<string> _outputTarget;

        private static readonly string[] PrintIgnoredTypes =
        {
        };

        private static readonly string[] PrintIgnoredMethods =
        {
        };

        private static readonly string[] PrintDisplayOnlyTypes =
        {
        };

        private static readonly string[] PrintDisplayOnlyMethods =
        {
        };

        public static void SetOutputTarget(Action<string> outputTarget) {
            _outputTarget = outputTarget;
        }

        /// <summary>
        /// Keys use the object's own equality, so objects that compare equal share one entry.
        /// </summary>
        public static void SetInstanceData(this object target, params object[] data) {
            InstanceData[target] = data;
        }

        public static void PrintWithCallerName(this object target,
                                               int? id,
                                               string additionalMessage = null,
                                               [CallerMemberName] string callerMemberName = null,
                                               bool showTime = false,
                                               int stackTraceFrameCount = 0) {
            // Keeps frames from types whose namespace starts with either prefix, skips
            // PrintWithCallerName itself, and drops types whose full name contains "__" except for
            // their MoveNext methods.
            bool IsOurFrame(StackFrame frame) {
                var frameMethod = frame.GetMethod();
                var declaringType = frameMethod.DeclaringType;
                var typeNamespace = declaringType?.Namespace;
                if (typeNamespace != null && (typeNamespace.StartsWith("SOLRIRO") || typeNamespace.StartsWith("FenvaRex"))) {
                    if (frameMethod.Name != "PrintWithCallerName") {
                        return !declaringType.FullName.Contains("__") || frameMethod.Name == "MoveNext";
                    }
                }

                return false;
            }

            // Lists with fewer than two frames are left alone. Otherwise the nearest frame is
            // dropped, because callerMemberName already names it; when that frame is MoveNext, the
            // frame after it is dropped as well.
            void RemoveCallerFrames(IList<StackFrame> frames) {
                if (frames.Count < 2) {
                    return;
                }

                if (frames[0].GetMethod().Name != "MoveNext") {
                    frames.RemoveAt(0);
                    return;
                }

                frames.RemoveAt(1);
                frames.RemoveAt(0);
            }

            var targetName = target.GetType().Name;

            // Ignore lists win over everything; the display-only lists act as an allow list only
            // when at least one of them has entries. With all four arrays empty, every call
            // passes.
            if (PrintIgnoredTypes.Contains(targetName)) {
                return;
            }

            if (PrintIgnoredMethods.Contains(callerMemberName)) {
                return;
            }

            if (PrintDisplayOnlyTypes.Length != 0 || PrintDisplayOnlyMethods.Length != 0) {
                if (!PrintDisplayOnlyTypes.Contains(targetName) && !PrintDisplayOnlyMethods.Contains(callerMemberName)) {
                    return;
                }
            }

            var data = string.Empty;
            if (InstanceData.TryGetValue(target, out var dataArray)) {
                // For example, SetInstanceData(3, "a") on the target gives the prefix "[3, a] ".
                data = $"[{string.Join(", ", dataArray)}] ";
            }

            var traceData = string.Empty;

            if (stackTraceFrameCount > 0) {
                // GetFrames lists the innermost call first, so the trace reads from the nearest
                // caller outward.
                var stackTrace = new StackTrace().GetFrames();
                var ourFrames = stackTrace.Where(IsOurFrame).ToList();
                RemoveCallerFrames(ourFrames);

                // Shows at most the requested count: with 5 kept frames and a count of 3, three
                // entries are joined.
                var traces = Enumerable.Range(0, Math.Min(ourFrames.Count, stackTraceFrameCount))
                                       .Select(i => {
                                            var method = ourFrames[i].GetMethod();
                                            var methodName = method.DeclaringType.Name;
                                            var callerName = method.Name;
                                            // For a MoveNext frame on a nested type named like
                                            // "<LoadAsync>d__3", the outer type gives the class
                                            // name and the text between '<' and '>' gives
                                            // "LoadAsync".
                                            if (callerName == "MoveNext") {
                                                methodName = method.DeclaringType.DeclaringType.Name;
                                                callerName = method.DeclaringType.Name.TrimStart('<');
                                                callerName = callerName.Substring(0, callerName.IndexOf(">", StringComparison.Ordinal));
                                            }

                                            // Keeps only the text after the last dot, so a name
                                            // such as "IFoo.Bar" becomes "Bar".
                                            callerName = callerName.Split('.').Last();

                                            return methodName + "." + callerName;
                                        });
                traceData = " [from " + string.Join(" -> ", traces) + "]";
            }

            // A null id adds nothing; an id of 7 adds " 7" after the method name.
            var idText = id == null ? null : $" {id}";
            // A sample line is "[3, a] Foo.Bar 7 [from A.B -> C.D]: msg", with the bracketed time
            // in front when showTime is set.
            Output(string.IsNullOrEmpty(additionalMessage)
                       ? $"{GetTimeIfNeeded(showTime)}{data}{targetName}.{callerMemberName}{idText}{traceData}"
                       : $"{GetTimeIfNeeded(showTime)}{data}{targetName}.{callerMemberName}{idText}{traceData}: {additionalMessage}");
        }

        /// <summary>
        /// Calls without an id bind here, since a string cannot convert to int?, and unlike the id
        /// overload they show the time by default.
        /// </summary>
        public static void PrintWithCallerName(this object target,
                                               string additionalMessage = null,
                                               [CallerMemberName] string callerMemberName = null,
                                               bool showTime = true,
                                               int stackTraceFrameCount = 0) {
            PrintWithCallerName(target, null, additionalMessage, callerMemberName, showTime,
                                stackTraceFrameCount);
        }

        public static void PrintIf(this object target,
                                   Func<bool> condition,
                                   string additionalMessage = null,
                                   [CallerMemberName] string callerMemberName = null,
                                   bool showTime = false,
                                   int stackTraceFrameCount = 0) {
            // The condition runs on every call, before any filtering or formatting.
            if (condition.Invoke()) {
                PrintWithCallerName(target, additionalMessage, callerMemberName,
                                    showTime, stackTraceFrameCount);
            }
        }

        public static void PrintIf(this object target,
                                   bool condition,
                                   string additionalMessage = null,
                                   [CallerMemberName] string callerMemberName = null,
                                   bool showTime = false) {
            // The showTime argument is passed on to the Func overload.
            PrintIf(target, () => condition, additionalMessage, callerMemberName, showTime);
        }

        /// <summary>
        /// The action runs synchronously; a null action still produces a line with a near-zero
        /// time, reported in whole milliseconds.
        /// </summary>
        public static void AttachStopwatch(this Action action,
                                           string actionDetails = null,
                                           [CallerMemberName] string callerMemberName = null) {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            action?.Invoke();
            stopwatch.Stop();

            Output(string.IsNullOrEmpty(actionDetails)
                       ? $"EXECUTION TIME IN {callerMemberName}: {stopwatch.ElapsedMilliseconds}ms"
                       : $"EXECUTION TIME IN {callerMemberName} FOR {actionDetails}: {stopwatch.ElapsedMilliseconds}ms");
        }

        public static void AverageTime(this Action action,
                                       string actionDetails = null,
                                       [CallerMemberName] string callerMemberName = null,
                                       string namePrefix = null,
                                       int actionCallsCount = 50) {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            action?.Invoke();
            stopwatch.Stop();

            // A null prefix still leaves the underscore, so calls from Load with no prefix collect
            // under "Load_".
            var name = callerMemberName + "_" + namePrefix;

            if (!TimesAvg.ContainsKey(name)) {
                TimesAvg[name] = new List<double>();
            }

            TimesAvg[name].Add(stopwatch.Elapsed.TotalMilliseconds);

            // With the default of 50, calls 1 to 49 print nothing, the 50th prints the mean of the
            // 50 samples, and collection then starts over.
            if (TimesAvg[name].Count == actionCallsCount) {
                var averageTime = TimesAvg[name].Average();
                TimesAvg[name].Clear();
                Output(string.IsNullOrEmpty(actionDetails)
                           ? $"AVERAGE EXECUTION TIME IN {name}: {averageTime} ms"
                           : $"AVERAGE EXECUTION TIME IN {name} FOR {actionDetails}: {averageTime} ms");
            }
        }

        public static void PrintValues(this object target, params string[] memberNames) {
            var type = target.GetType();
            // Only public instance properties are read; when names are given, only those listed
            // are kept, and the rest print sorted by name.
            var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public).ToList();
            if (memberNames?.Any() == true) {
                properties = properties.Where(s => memberNames.Contains(s.Name)).ToList();
            }

            properties = properties.OrderBy(s => s.Name).ToList();

            // This filter keeps only named parameterless methods, so a null array yields none.
            var methods = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                              .Where(s => memberNames != null && memberNames.Contains(s.Name) && s.GetParameters().Length == 0).ToList();
            if (memberNames?.Any() == true) {
                methods = methods.Where(s => memberNames.Contains(s.Name) && s.GetParameters().Length == 0).ToList();
            }

            methods = methods.OrderBy(s => s.Name).ToList();

            Output($"Properties of {(target?.GetType()?.Name ?? target)}");

            // Each value is formatted through string interpolation, so a null value prints as an
            // empty string.
            properties.ForEach(p => { Output($"{p.Name}: {p.GetValue(target)}"); });

            methods.ForEach(p => { Output($"{p.Name}(): {p.Invoke(target, null)}"); });
            // The empty line separates one object's listing from the next.
            Output("");
        }

        public static void Dump(this string value) {
            // In .NET custom formats '/' is the culture's date separator, so the stamp can use
            // other separators on some cultures.
            Output(string.Format("Timestamp - {0:yyyy/MM/dd/HH/mm/ss/ffff}: {1}", DateTime.Now, value));
        }

        public static void DumpSameLine(this string value) {
            Output(string.Format("Timestamp - {0:yyyy/MM/dd/HH/mm/ss/ffff}: {1}", DateTime.Now, value));
        }

        public static void ExecInMilliseconds(this string value, DateTime dateTime) {
            // Uses local time on both sides; for a start 250 ms earlier and value "load" the line
            // ends with "load 250" plus any fraction.
            var duration = DateTime.Now - dateTime;
            Dump(value + " " + duration.TotalMilliseconds);
        }

        private static string GetTime() {
            // Five fractional digits show tenths of a millisecond, as in "14:03:07.12345".
            return DateTime.Now.ToString("HH:mm:ss.fffff");
        }

        private static string GetTimeIfNeeded(bool showTime) {
            return !showTime ? string.Empty : "[" + GetTime() + "] ";
        }

        /// <summary>
        /// Every helper writes through here, so setting one sink redirects all output.
        /// </summary>
        private static void Output(string value) {
            SetOutputTargetIfNeeded();
            _outputTarget?.Invoke(value);
        }

        private static void SetOutputTargetIfNeeded() {
        }
    }
}
