/*
 * Data contract that wraps the headline list returned by both headline calls.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.News.DTO.Response
{
	#region Using Directives

	

	#endregion

	[DataContract]
	public class HeadlinesResponseDTO
	{
		[DataMember]
		public List<HeadlineDTO> Headlines { get; set; }
	}
}
