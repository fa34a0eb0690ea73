/*
 * Implements IGarbageCollectionsInfoService as a single-instance registration.
 * ShouldWriteToConsole is write-only and stores its value only when the supported flag is set.
 */
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using Foundation;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.iOS.Services.AppInsights
{
    [SingleInstanceIoCRegistration(false)]
    public class iOSGarbageCollectionsInfoService : IGarbageCollectionsInfoService
    {
        private readonly bool _isGarbageCollectionsInfoServiceSupported;
        private bool _shouldWriteToConsole;

        public bool IsDataCollecting { get; }

        public bool ShouldWriteToConsole
        {
            set
            {
                // When the supported flag is false, the assignment is silently dropped and
                // _shouldWriteToConsole keeps its previous value.
                if (_isGarbageCollectionsInfoServiceSupported)
                {
                    _shouldWriteToConsole = value;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSGarbageCollectionsInfoService()
        {
        }
    }
}
