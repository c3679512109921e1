using System.Windows.Forms;

namespace ACHparser
{
    /// <summary>
    /// Modeless window around the search panel; the panel works on Form1.MainForm itself. Show it
    /// with the main window as owner.
    /// </summary>
    public partial class SearchPanelDialog : Form
    {
        public SearchPanelDialog()
        {
            InitializeComponent();
        }
    }
}
