using System;

namespace SOLRIRO.Shared.Abstractions.Logging
{
    /// <summary>
    /// Marks a class the assembly sweep of a base type picks (AssemblyModule.AddAssemblySweep).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class GenerateLoggerForAttribute : Attribute
    {
    }
}
