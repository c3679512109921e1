/*
 * Defines a typed DataSet with a single table of participant rows: an auto-numbered integer UID
 * followed by one string column per directory field. New sets build the table by hand, while sets
 * read back from saved data take it from the base class and look it up by name. The table creates
 * its rows through an override, so every row is the typed row class, whose properties read and
 * write the columns by name.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ACHparser
{
    /// <summary>
    /// The ACH participants directory, as downloaded and saved by DownLoadACHParticipants.
    /// </summary>
    [Serializable]
    public class DataDataSet : DataSet
    {
        /// <summary>
        /// Kept alongside Tables so the property returns the table without a lookup by name.
        /// </summary>
        private ACHDirectoryStagingDataTable tableACHDirectoryStaging;

        public DataDataSet()
        {
            tableACHDirectoryStaging = new ACHDirectoryStagingDataTable();
            // The table must be in Tables to be saved, read back and looked up with the rest of
            // the set.
            Tables.Add(tableACHDirectoryStaging);
        }

        protected DataDataSet(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The base constructor has already restored Tables. With no table of this name the
            // field stays null, and a table of another class makes the cast throw.
            tableACHDirectoryStaging = (ACHDirectoryStagingDataTable)Tables["ACHDirectoryStaging"];
        }

        public ACHDirectoryStagingDataTable ACHDirectoryStaging { get { return tableACHDirectoryStaging; } }

        [Serializable]
        public class ACHDirectoryStagingDataTable : DataTable
        {
            /// <summary>
            /// Column order after UID follows this array, so RoutingNumber is column 1 and Filler
            /// is column 17.
            /// </summary>
            private static string[] columnNames = { "RoutingNumber", "OfficeCode", "ServicingFRBNumber", "RecordTypeCode", "ChangeDate", "NewRoutingNumber", "CustomerName", "Address", "City", "StateCode", "Zipcode", "ZipcodeExtension", "TelephoneAreaCode", "TelephonePrefixNumber", "TelephoneSuffixNumber", "InstitutionStatusCode", "Filler" };

            public ACHDirectoryStagingDataTable() : base("ACHDirectoryStaging")
            {
                // UID comes first and numbers rows with the default seed 0 and step 1, so the
                // first three rows added get 0, 1 and 2.
                Columns.Add("UID", typeof(int)).AutoIncrement = true;
                foreach (string name in columnNames)
                {
                    Columns.Add(name, typeof(string));
                }
            }

            /// <summary>
            /// The base class restores the columns and rows from the saved data, so nothing is
            /// added here.
            /// </summary>
            protected ACHDirectoryStagingDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public DataColumn UIDColumn { get { return Columns["UID"]; } }

            /// <summary>
            /// NewRow builds the row through NewRowFromBuilder, so the cast always holds. The row
            /// is detached until AddACHDirectoryStagingRow adds it.
            /// </summary>
            public ACHDirectoryStagingRow NewACHDirectoryStagingRow()
            {
                return (ACHDirectoryStagingRow)NewRow();
            }

            public void AddACHDirectoryStagingRow(ACHDirectoryStagingRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// This override is what makes every row of this table an ACHDirectoryStagingRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ACHDirectoryStagingRow(builder);
            }

            /// <summary>
            /// DataTable uses this type when it builds typed arrays of its rows.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ACHDirectoryStagingRow);
            }
        }

        public class ACHDirectoryStagingRow : DataRow
        {
            internal ACHDirectoryStagingRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Every getter casts the column to string. A column never set holds DBNull, and the
            /// cast then throws InvalidCastException.
            /// </summary>
            public string RoutingNumber
            {
                get { return (string)this["RoutingNumber"]; }
                set { this["RoutingNumber"] = value; }
            }

            public string OfficeCode
            {
                get { return (string)this["OfficeCode"]; }
                set { this["OfficeCode"] = value; }
            }

            public string ServicingFRBNumber
            {
                get { return (string)this["ServicingFRBNumber"]; }
                set { this["ServicingFRBNumber"] = value; }
            }

            public string RecordTypeCode
            {
                get { return (string)this["RecordTypeCode"]; }
                set { this["RecordTypeCode"] = value; }
            }

            public string ChangeDate
            {
                get { return (string)this["ChangeDate"]; }
                set { this["ChangeDate"] = value; }
            }

            public string NewRoutingNumber
            {
                get { return (string)this["NewRoutingNumber"]; }
                set { this["NewRoutingNumber"] = value; }
            }

            public string CustomerName
            {
                get { return (string)this["CustomerName"]; }
                set { this["CustomerName"] = value; }
            }

            public string Address
            {
                get { return (string)this["Address"]; }
                set { this["Address"] = value; }
            }

            public string City
            {
                get { return (string)this["City"]; }
                set { this["City"] = value; }
            }

            public string StateCode
            {
                get { return (string)this["StateCode"]; }
                set { this["StateCode"] = value; }
            }

            public string Zipcode
            {
                get { return (string)this["Zipcode"]; }
                set { this["Zipcode"] = value; }
            }

            public string ZipcodeExtension
            {
                get { return (string)this["ZipcodeExtension"]; }
                set { this["ZipcodeExtension"] = value; }
            }

            public string TelephoneAreaCode
            {
                get { return (string)this["TelephoneAreaCode"]; }
                set { this["TelephoneAreaCode"] = value; }
            }

            public string TelephonePrefixNumber
            {
                get { return (string)this["TelephonePrefixNumber"]; }
                set { this["TelephonePrefixNumber"] = value; }
            }

            public string TelephoneSuffixNumber
            {
                get { return (string)this["TelephoneSuffixNumber"]; }
                set { this["TelephoneSuffixNumber"] = value; }
            }

            public string InstitutionStatusCode
            {
                get { return (string)this["InstitutionStatusCode"]; }
                set { this["InstitutionStatusCode"] = value; }
            }

            /// <summary>
            /// Filler is stored and returned like any other column, with no trimming or checks.
            /// </summary>
            public string Filler
            {
                get { return (string)this["Filler"]; }
                set { this["Filler"] = value; }
            }
        }
    }
}
