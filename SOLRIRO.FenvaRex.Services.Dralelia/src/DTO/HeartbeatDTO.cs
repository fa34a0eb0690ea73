using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Carries the time sent with a heartbeat message. CurrentDate stays null until set and is
    /// stored unchanged, with no conversion of its DateTimeKind.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class HeartbeatDTO
    {
        /// <summary>
        /// Current Date
        /// </summary>
        private DateTime? _currentDate;

        /// <summary>
        /// Current Date
        /// </summary>
        /// <summary>
        /// The server's time field, as streamed.
        /// </summary>
        public double? Time { get; set; }

        public DateTime? CurrentDate { [MethodImpl(MethodImplOptions.NoInlining)] set => _currentDate = value; }

        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HeartbeatDTO()
        {
        }
    }
}
