namespace SOLRIRO.Mocks.DataProviders.Responses.Enums
{
    /// <summary>
    /// Where API and streaming data come from: the live servers (None) or the mock (IX) server.
    /// </summary>
    public enum MockApiAndLsDataType
    {
        None,
        IxMock
    }
}
