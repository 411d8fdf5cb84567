namespace JalnoFen.Tuneup.Common.RegistryCleaner
{
    /// <summary>
    /// One finding of a registry scan, as the fix code reads it: where it is (Root, Key, Value),
    /// what kind it is (Id, a RESULT_TYPE number) and whether it is ticked for fixing (Check).
    /// </summary>
    public class ScanData
    {
        /// <summary>
        /// The caller passes the finding's data, two empty strings and 0 besides root, key, value and
        /// id; the fix code reads none of them, so they are not kept.
        /// </summary>
        public ScanData(cLightning.ROOT_KEY root, string key, string value, string data, string text1, string text2, int number, int id)
        {
            Root = root;
            Key = key;
            Value = value;
            Id = id;
        }

        public cLightning.ROOT_KEY Root { get; }

        public string Key { get; }

        /// <summary>
        /// The value's name; "Default" for a key's unnamed value, "" for a finding that is a whole key.
        /// </summary>
        public string Value { get; set; }

        public int Id { get; }

        public bool Check { get; set; }
    }
}
