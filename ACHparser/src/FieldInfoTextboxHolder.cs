using System.Windows.Forms;

namespace ACHparser
{
    /// <summary>
    /// Pairs a schema field with its input box.
    /// </summary>
    public class FieldInfoTextboxHolder
    {
        public FieldInfo fInfo;
        public MaskedTextBox TextBox;

        public FieldInfoTextboxHolder(FieldInfo fInfo, MaskedTextBox TextBox)
        {
            this.fInfo = fInfo;
            this.TextBox = TextBox;
        }
    }
}
