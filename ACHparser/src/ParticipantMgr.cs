using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace ACHparser {
  /// <summary>
  ///  Participant Directory Management
  /// </summary>
  class ParticipantMgr {
    internal static DataDataSet _participants;

    /// <summary>
    ///  Return Participants
    /// </summary>
    public static DataDataSet Participants {
      get {
        if (_participants== null ) {
          using (FileStream fs = new FileStream("ACHDirectory", FileMode.Open,FileAccess.Read,FileShare.Read)) {
            DataDataSet ds = new DataDataSet();
            ds.RemotingFormat= SerializationFormat.Binary;
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new ACHparser.Classes.DataSetBinder();
            fs.Position = 0;          
            _participants = (DataDataSet)ACHparser.Classes.DataSetBinder.Deserialize(bf, fs);
            fs.Close();
          }
        }
        return _participants;
      }
    }

     /// <summary>
     /// Execute query against ach participant directory staging.
     /// </summary>
     /// <param name="name">Organization Name to Be Searched</param>
     /// <param name="routingNum">Routing Number to be Searched</param>
     /// <param name="state">State to be Searched.</param>
    public static DataView ExecuteQuery(string name, string routingNum, string state) {
      DataDataSet.ACHDirectoryStagingDataTable adt = Participants.ACHDirectoryStaging;
      bool bFirst = true;
      string rowFilter = "";
      if (!string.IsNullOrEmpty(name)) {
        rowFilter += "CustomerName Like '*" + EscapeLike(name) + "*' ";
        bFirst = false;
      } 
      if (!string.IsNullOrEmpty(routingNum)) {
        string routing = EscapeValue(routingNum);
        if (bFirst) {
          rowFilter += " (RoutingNumber = '" + routing + "' or NewRoutingNumber = '" + routing + "') ";
          bFirst = false;
        } else {
          rowFilter += "and (RoutingNumber = '" + routing + "' or NewRoutingNumber = '" + routing + "') ";
        }    
      }
      if (!string.IsNullOrEmpty(state)) {
        if (bFirst) {
          rowFilter += " StateCode = '" + EscapeValue(state) + "' ";
          bFirst = false;
        } else {
          rowFilter += " and StateCode = '" + EscapeValue(state) + "' ";
        }
      }
      return new DataView(adt, rowFilter, "", DataViewRowState.CurrentRows);
    }

    /// <summary>
    ///  Quote a value for use inside a filter string literal.
    /// </summary>
    private static string EscapeValue(string value) {
      return value.Replace("'", "''");
    }

    /// <summary>
    ///  Quote a value for use inside a Like pattern.
    /// </summary>
    private static string EscapeLike(string value) {
      StringBuilder sb = new StringBuilder();
      foreach (char ch in value) {
        if (ch == '*' || ch == '%' || ch == '[' || ch == ']') {
          sb.Append('[').Append(ch).Append(']');
        } else if (ch == '\'') {
          sb.Append("''");
        } else {
          sb.Append(ch);
        }
      }
      return sb.ToString();
    }
  }
}
