/*
 * One trading session on a given weekday, with start and end times in UTC.
 */
using System;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ApiTradingDayTimesDTO
    {
        /// <summary>
        /// Stored as an int and cast to System.DayOfWeek, where 0 is Sunday. For example, 1 reads
        /// back as Monday.
        /// </summary>
        [DataMember(Name="DayOfWeek")]
        private int _dayOfWeek;
        public DayOfWeek DayOfWeek
        {
            get { return (System.DayOfWeek)_dayOfWeek; }
            set { _dayOfWeek = (int)value; }
        }

        [DataMember]
        public ApiDateTimeOffsetDTO StartTimeUtc
        {
            get;
            set;
        }

        [DataMember]
        public ApiDateTimeOffsetDTO EndTimeUtc
        {
            get;
            set;
        }
    }
}
