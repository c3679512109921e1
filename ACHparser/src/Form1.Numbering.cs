using ACHparser.Classes;

namespace ACHparser
{
    public partial class Form1
    {
        /// <summary>
        /// The file shown in the window.
        /// </summary>
        public static string currentFile;

        /// <summary>
        /// Writes each grid row's 1-based line number into the first column.
        /// </summary>
        public void SetDataGridRowNumbers()
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].Cells[Column1.Index].Value = (i + 1).ToString();
            }
        }

        public void updateBatchSequenceNumbers()
        {
            ACHOnUsMgr.reNumberBatches(root.ACHRecord);
        }
    }
}
