namespace Scripts
{
    /// <summary>
    /// One parameter handed to a routine: its key and its value.
    /// </summary>
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
