namespace FenvaRex.Tests;

// The app's console output as a test reads it: the app writes through Writer (TextWriter.Synchronized, which locks on itself),
// and a read or a clear takes that same lock, so no write is under way while a test reads.
internal sealed class ConsoleOutput : StringWriter
{
    internal TextWriter Writer { get; }
    public ConsoleOutput() => Writer = Synchronized(this);
    public override string ToString() { lock (Writer) return base.ToString(); }
    internal void Clear() { lock (Writer) GetStringBuilder().Clear(); }
}
