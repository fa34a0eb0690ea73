/*
 * Writes completed MethodEntry records to a file asynchronously and exposes the path of the
 * current file. WriteToFile is marked NotApplicable, and CurrentFilePath has no UiMethod mark.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.AppInsights.Interfaces
{
    [ModularMonolithMigrationWorkaroundAttribute("Will be moved to dedicated project")]
    public interface IFileInsightsService
    {
        string CurrentFilePath { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [UiMethod(UiThreadUsage.NotApplicable)]
        Task WriteToFile(IEnumerable<MethodEntry> completedEntries);
    }
}
