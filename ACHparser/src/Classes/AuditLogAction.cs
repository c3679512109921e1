/*
 * Names the kinds of action as enum values. They cover batch, entry and addenda edits, templates,
 * file import, save, upload and email, sign-in and user account changes, directory and list
 * updates, and file repair steps.
 */
namespace ACHparser.Classes
{
    /// <summary>
    /// No member sets a value, so ACHonUs is 0 and each later member is one more than the one above
    /// it. Inserting or reordering members changes the numbers of every member after it.
    /// </summary>
    public enum AuditLogAction
    {
        ACHonUs,
        AddedBatch,
        AddedEntryTransaction,
        AddedAddenda,
        AddedBatchTemplate,
        AddedTransactionTemplate,
        DeletedBatchTemplate,
        DeletedTransactionTemplate,
        AddedEntryTransactionFromTemplate,
        AddedBatchFromTemplate,
        AddedBatchFromCSV,
        DeletedBatch,
        DeletedEntryTransaction,
        DeletedAddenda,
        ModifiedBatch,
        ModifiedEntryTransaction,
        ModifiedAddenda,
        ImportedFile,
        CreateFile,
        SavedFile,
        FtpFileUpload,
        SearchedAchDirectory,
        ViewedAuditLog,
        LoginSuccess,
        LoginFail,
        Logout,
        ChangedPassword,
        AddedUser,
        ModifiedUser,
        DeactivatedUser,
        UpdatedAchDirectory,
        UpdatedOfacList,
        RenumberedBatches,
        RenumberedEntryTransactions,
        FixedPadding,
        RebalancedFile,
        ChangedEffectiveEntryDates,
        ExtractedAchOnUs,
        ChangedOdfi,
        Print,
        ImportedBatches,
        FixedPaddingRecords,
        ModifiedRecord,
        ValidatedFile,
        OFACScan,
        EmailedFile
    }
}
