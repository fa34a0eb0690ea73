namespace FenvaRex.Domain.Models.ClientPreferenceObject
{
    /// <summary>
    /// One entry of a client preference object: a value stored under its key, as text.
    /// </summary>
    public class ClientPreferenceObjectData
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
