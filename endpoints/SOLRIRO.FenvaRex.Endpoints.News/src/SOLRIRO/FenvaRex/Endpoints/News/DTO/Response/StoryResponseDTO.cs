/*
 * Data contract that carries one story's text in two string members, Story and StoryInHtml.
 */
using System;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.News.DTO.Response
{
	#region Using Directives

	

	#endregion

	[DataContract]
	public class StoryResponseDTO
	{
		[DataMember]
		public String Story { get; set; }
		[DataMember]
		public String StoryInHtml { get; set; }
	}
}
