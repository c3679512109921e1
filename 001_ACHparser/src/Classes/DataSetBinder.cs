using System;
using System.Runtime.Serialization;

namespace ACHparser.Classes
{
    /// <summary>
    /// Lets BinaryFormatter read only the types a DataSet saved in binary form is made of, so a
    /// data file holding any other type is refused instead of being built.
    /// </summary>
    public class DataSetBinder : SerializationBinder
    {
        private static readonly string[] allowed = { "System.Data.DataSet", "System.Data.SerializationFormat",
            "System.Data.PropertyCollection", "System.Version", "System.Collections.ArrayList",
            "System.Collections.BitArray", "System.Collections.Hashtable" };

        public override Type BindToType(string assemblyName, string typeName)
        {
            if (Array.IndexOf(allowed, typeName) < 0)
            {
                throw new SerializationException("The data file holds a type that is not allowed: " + typeName);
            }
            return Type.GetType(typeName + ", " + assemblyName);
        }
    }
}
