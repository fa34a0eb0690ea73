using SOLRIRO.FenvaRex.Mocks.Common.Enums;

namespace SOLRIRO.FenvaRex.Mocks.Common.Models
{
    /// <summary>
    /// One scripted action; for a Dralelia update, Content is a JSON object with one property per
    /// schema field.
    /// </summary>
    public class ActionDetails
    {
        public ActionType ActionType { get; set; }
        public string Content { get; set; }
    }
}
