namespace ACHparser
{
    /// <summary>
    /// Tree image indexes of the record kinds.
    /// </summary>
    public enum RecordDataType
    {
        Batch = 1,
        EntryDetail = 2,
        Addendum = 3
    }
}
