using System.Data;
using System.Windows.Forms;
using ACHparser.Interfaces;

namespace ACHparser
{
    /// <summary>
    /// The addenda editor as AddEntry2 opens it, with the entry's kind given as enums.
    /// </summary>
    public class AddAddenda2 : AddAddenda
    {
        public AddAddenda2(string secCode, bool IsOrigination, bool IsReturn, ReturnType returnType, bool IsNoc,
                           bool ISCrossBorder, NOCType nocType, IRecordAccessor entryForm, bool IsAdd, DataRow addendaRow)
            : base(secCode, IsOrigination, IsReturn, returnType.ToString(), IsNoc, ISCrossBorder, nocType.ToString(), entryForm, IsAdd, addendaRow)
        {
        }

        /// <summary>
        /// True only once an add has been saved; the caller removes the new row otherwise.
        /// </summary>
        public bool AddSuccessFull
        {
            get { return IsAdd && DialogResult == DialogResult.OK; }
        }
    }
}
