using ACHparser.Classes;

namespace ACHparser.Interfaces
{
    /// <summary>
    /// Common interface to allow access to the record property
    /// </summary>
    public interface IRecordAccessor
    {
        /// <summary>
        /// Settable, so implementers may swap the record an object points to.
        /// </summary>
        RecordBase record { get; set; }
    }
}
