/*
 * Builds in-memory routing-number lookups from the participant directory staging table and answers
 * directory queries against the same table. UpdateRDFITable fills RDFITable from rows of record
 * type 0, 1 and 2, fills RDFIWithNewRTNumTable from type 2 rows, then sets directoryUpdated and
 * saves the initialized setting. Both tables are replaced only when type 0 or 1 rows exist, so
 * before the first such update they stay null. Query does not use the dictionaries; it filters the
 * staging table directly.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

#endregion

namespace ACHparser
{
    internal class RDFIMgr
    {
        static RDFIMgr()
        {
        }

        /// <summary>
        /// Set to true after a rebuild that found directory rows; nothing here sets it back to
        /// false.
        /// </summary>
        public static bool directoryUpdated;
        /// <summary>
        /// Keyed by full routing number, valued by its first eight characters; the keys include new
        /// routing numbers taken from type 2 rows.
        /// </summary>
        public static Dictionary<string, string> RDFITable;
        /// <summary>
        /// Maps a routing number to its NewRoutingNumber, built only from type 2 rows.
        /// </summary>
        public static Dictionary<string, string> RDFIWithNewRTNumTable;

        public static void UpdateRDFITable()
        {
            DataRow[] dRows = ParticipantMgr.Participants.ACHDirectoryStaging.Select("RecordTypeCode=1 or RecordTypeCode=0");

            if (dRows.Length > 0)
            {
                // Fresh dictionaries are built and assigned before they are filled, so a reader
                // during the rebuild sees partly filled tables.
                RDFITable = new Dictionary<string, string>();
                RDFIWithNewRTNumTable = new Dictionary<string, string>();

                foreach (DataRow dRow in dRows)
                {
                    try
                    {
                        // Add throws on a duplicate key and Substring throws on a value shorter
                        // than eight characters; both are swallowed, so the first row for a key
                        // wins and short values are skipped.
                        RDFITable.Add(dRow["RoutingNumber"].ToString(), dRow["RoutingNumber"].ToString().Substring(0, 8));
                    }
                    catch (Exception)
                    {
                    } 
                }
                dRows = ParticipantMgr.Participants.ACHDirectoryStaging.Select("RecordTypeCode=2");

                foreach (DataRow dRow in dRows)
                {
                    try
                    {
                        RDFITable.Add(dRow["NewRoutingNumber"].ToString(), dRow["NewRoutingNumber"].ToString().Substring(0, 8));
                    }
                    catch (Exception)
                    {
                    }
                    // Kept in its own try so a failure adding to RDFITable does not stop the
                    // old-to-new mapping for the same row.
                    try
                    {
                        RDFIWithNewRTNumTable.Add(dRow["RoutingNumber"].ToString(), dRow["NewRoutingNumber"].ToString());
                    }
                    catch (Exception)
                    {
                    }
                }
                directoryUpdated = true;
                Properties.Settings.Default.IsParticipantsDatabaseInitialized = true;
                Properties.Settings.Default.Save();
            }
        }

        public static DataRow[] Query(string rdfi)
        {
            long numericRdfi;
            // The value is spliced unquoted into a DataTable filter expression, so anything that
            // is not a whole number returns no rows instead of reaching Select.
            if (!long.TryParse(rdfi, out numericRdfi))
            {
                return new DataRow[0];
            }
            return ParticipantMgr.Participants.ACHDirectoryStaging.Select(string.Format("((RecordTypeCode=1 or RecordTypeCode=0) and RoutingNumber={0}) or (RecordTypeCode=2 and NewRoutingNumber={1})", rdfi, rdfi));
        }
        
    }
}
