/*
 * Data contract for one headline: the story id that GetStory accepts, the headline text and its
 * publish time.
 */
using System;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.News.DTO.Response
{
	#region Using Directives

	

	#endregion

	[DataContract]
	public class HeadlineDTO
	{
		[DataMember]
		public Int32 StoryId { get; set; }
		[DataMember]
		public String Headline { get; set; }
		[DataMember]
		public DateTime PublishDate { get; set; }
	}
}
