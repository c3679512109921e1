using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ACHparser.Classes
{
    /// <summary>
    /// Lets BinaryFormatter read only the types a DataSet saved in binary form is made of, so a
    /// data file holding any other type is refused instead of being built.
    /// </summary>
    public class DataSetBinder : SerializationBinder
    {
        private static readonly string[] allowed = { "System.Data.DataSet", "System.Data.DataTable",
            "ACHparser.DataDataSet", "ACHparser.DataDataSet+ACHDirectoryStagingDataTable",
            "System.Data.SerializationFormat", "System.Data.MappingType", "System.Data.DataSetDateTime",
            "System.Data.PropertyCollection", "System.Version", "System.Collections.ArrayList",
            "System.Collections.BitArray", "System.Collections.Hashtable", "System.UnitySerializationHolder" };

        private bool tablesOnly;

        /// <summary>
        /// Reads a DataSet with the formatter given. DataSet reads each table's own bytes with a
        /// BinaryFormatter of its own, which no binder reaches, so those bytes are read here first.
        /// </summary>
        public static object Deserialize(BinaryFormatter formatter, Stream stream)
        {
            long start = stream.Position;
            BinaryFormatter checkFormatter = new BinaryFormatter();
            checkFormatter.Binder = new DataSetBinder { tablesOnly = true };
            checkFormatter.Deserialize(stream);
            stream.Position = start;
            return formatter.Deserialize(stream);
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            if (Array.IndexOf(allowed, typeName) < 0)
            {
                throw new SerializationException("The data file holds a type that is not allowed: " + typeName);
            }
            if (tablesOnly && typeName.EndsWith("DataSet"))
            {
                return typeof(TableCheck);
            }
            return Type.GetType(typeName + ", " + assemblyName);
        }

        [Serializable]
        private class TableCheck : ISerializable
        {
            private TableCheck(SerializationInfo info, StreamingContext context)
            {
                foreach (SerializationEntry entry in info)
                {
                    if (entry.Value is byte[])
                    {
                        BinaryFormatter tableFormatter = new BinaryFormatter(null, new StreamingContext(context.State, false));
                        tableFormatter.Binder = new DataSetBinder();
                        tableFormatter.Deserialize(new MemoryStream((byte[])entry.Value));
                    }
                }
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
            }
        }
    }
}
