/*
 * A dialog for adding or editing the eight addenda records of one IAT entry, one tab per record.
 * The constructor gathers eight RecordBase objects, either on new rows or on the entry's existing
 * rows. buildForm fills a single shared table panel with a label, masked box and M/O/R marker for
 * each field of the current tab's layout. Tab index i links AddendaRecords[i], IATAddendaInfo[i]
 * and the tab page. The Deselecting handler writes the box texts back into that tab's record
 * before the tab changes. Save validates every tab, attaches the records to the entry and sets
 * EntryID on each row.
 */
using System.Data;
using System.Globalization;

namespace ACHparser.Dialogs
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Text;

  public partial class AddAddendaIATSolo : Form
  {
    /// <summary>
    /// Set to true only in SaveButton_Click, just before the dialog closes.
    /// </summary>
    public bool AddedSussessfully = false;
    private string secCode = "";
    private bool IsOrigination = false;
    private bool IsReturn = false;
    private bool IsNoc = false;
    private bool ISCrossBorder = false;
    public bool IsAdd = false;
    private string returnType = "";
    private string nocType = "";
    private string OriginalRecordText = "";
    /// <summary>
    /// The record shown on the selected tab, reassigned by each buildForm call. Validation and
    /// Delete act on it.
    /// </summary>
    public RecordBase record;
    private RecordBase entry;
    RecordInfo EntryDetailInfo = new RecordInfo();
    RecordInfo AddendaInfo = new RecordInfo();
    List<RecordInfo> IATAddendaInfo = new List<RecordInfo>();
    /// <summary>
    /// Holds eight records whose list index matches the tab index.
    /// </summary>
    public List<RecordBase> AddendaRecords = new List<RecordBase>();
    /// <summary>
    /// Pairs each field with its box for the tab currently shown. It is cleared and refilled by
    /// every buildForm.
    /// </summary>
    List<FieldInfoTextboxHolder> fieldTextBoxes = new List<FieldInfoTextboxHolder>();
    DataRow EntryRow, AddendaRow, AddendaRow2, AddendaRow3, AddendaRow4, AddendaRow5, AddendaRow6, AddendaRow7, AddendaRow8 ;
    public AddAddendaIATSolo(string secCode, bool IsOrigination, bool IsReturn, string returnType, bool IsNoc, bool ISCrossborder, string nocType, RecordBase Parent, bool IsAdd, DataRow AddendaRow)
    {
      InitializeComponent();

      this.entry = Parent;
      this.AddendaRow = AddendaRow;

        // The passed row always becomes the first record, in both the add and the edit case.
        AddendaRecords.Add(new RecordBase(AddendaRow));
      if (IsAdd)
      {

        // When adding, seven more rows are created in the same table as the passed row, giving one
        // row per tab.
        AddendaRow2 = AddendaRow.Table.NewRow();
        AddendaRow.Table.Rows.Add(AddendaRow2);
        AddendaRecords.Add(new RecordBase(AddendaRow2));

        AddendaRow3 = AddendaRow.Table.NewRow();
        AddendaRow.Table.Rows.Add(AddendaRow3);
        AddendaRecords.Add(new RecordBase(AddendaRow3));

        AddendaRow4 = AddendaRow.Table.NewRow();
        AddendaRow.Table.Rows.Add(AddendaRow4);
        AddendaRecords.Add(new RecordBase(AddendaRow4));

        AddendaRow5 = AddendaRow.Table.NewRow();
        AddendaRow.Table.Rows.Add(AddendaRow5);
        AddendaRecords.Add(new RecordBase(AddendaRow5));

        AddendaRow6 = AddendaRow.Table.NewRow();
        AddendaRow.Table.Rows.Add(AddendaRow6);
        AddendaRecords.Add(new RecordBase(AddendaRow6));

        AddendaRow7 = AddendaRow.Table.NewRow();
        AddendaRow.Table.Rows.Add(AddendaRow7);
        AddendaRecords.Add(new RecordBase(AddendaRow7));

        AddendaRow8 = AddendaRow.Table.NewRow();
        AddendaRow.Table.Rows.Add(AddendaRow8);
        AddendaRecords.Add(new RecordBase(AddendaRow8));

      }
      else
      {
        // When editing, the sibling rows are found by filtering the table on the parent entry's
        // ID. Positions 1 to 7 are read, so the view must hold at least eight rows or the indexer
        // throws; position 0 is not read, since the first record comes from the passed row.
        DataView dataView = new DataView(AddendaRecords[0].recordRow.Table, "EntryID=" + this.entry.recordRow["ID"], null, DataViewRowState.CurrentRows);

        AddendaRow2 = dataView[1].Row;
        AddendaRecords.Add(new RecordBase(AddendaRow2));

        AddendaRow3 = dataView[2].Row;
        AddendaRecords.Add(new RecordBase(AddendaRow3));

        AddendaRow4 = dataView[3].Row;
        AddendaRecords.Add(new RecordBase(AddendaRow4));

        AddendaRow5 = dataView[4].Row;
        AddendaRecords.Add(new RecordBase(AddendaRow5));

        AddendaRow6 = dataView[5].Row;
        AddendaRecords.Add(new RecordBase(AddendaRow6));

        AddendaRow7 = dataView[6].Row;
        AddendaRecords.Add(new RecordBase(AddendaRow7));

        AddendaRow8 = dataView[7].Row;
        AddendaRecords.Add(new RecordBase(AddendaRow8));
      }

      this.IsAdd = IsAdd;
      this.secCode = secCode;
      this.IsOrigination = IsOrigination;
      this.IsReturn = IsReturn;
      this.IsNoc = IsNoc;
      this.ISCrossBorder = ISCrossborder;
      this.returnType = returnType;
      this.nocType = nocType;
      // The tab control starts on index 0, so this first build shows addenda #1.
      buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType, 1);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the layouts according to the origination, return or NOC kind, then rebuilds the panel
    /// for the selected tab. If no branch matches, the layout fields keep their earlier values. An
    /// empty IATAddendaInfo makes the tab lookup throw, and the catch shows the message in the
    /// title bar.
    /// </summary>
    private void buildForm(string secCode, bool IsOrigination, bool IsReturn, string returnType, bool IsNoc,string nocType, int addendaNum)
    {
        try
        {
            if (IsOrigination)
            {
                EntryDetailInfo = SchemaMgr.getOriginationRecordInfo(secCode, "6", null);
                AddendaInfo = SchemaMgr.getOriginationRecordInfo(secCode, "7", null);
                IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
            }
            else if (IsReturn)
            {
                if (returnType == "Regular Return")
                {
                    EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.RegularReturn);
                    AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.RegularReturn);
                    IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                }
                else if (returnType == "Dishonored Return")
                {
                    EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.DishonoredReturn);
                    AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.DishonoredReturn);
                    IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                }
                else if (returnType == "Contested Dishonored Return")
                {
                    EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.ContestedDishonoredReturn);
                    AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.ContestedDishonoredReturn);
                    IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                }
            }
            else if (IsNoc)
            {
                if (nocType == "Regular NOC")
                {
                    EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RegularNOC, ISCrossBorder);
                    AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RegularNOC, ISCrossBorder);
                    IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                }

                else if (nocType == "Refused NOC")
                {
                    EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RefusedNOC, ISCrossBorder);
                    AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RefusedNOC, ISCrossBorder);
                    IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                }
            }

            // Only a new, blank first record triggers the default: every record becomes "7" plus
            // 93 spaces, a 94-character line with record type 7.
            if (IsAdd && AddendaRecords[0].RecordText.Trim() == "")
            {
                foreach (RecordBase addendaRecord in AddendaRecords)
                {
                    addendaRecord.RecordText = "7" + get94CharEmptyString(93);   // Setting the default record type
                }
            }

            record = getRecordForCurrentTab();

            OriginalRecordText = record.RecordText;

            // setEnabled reads record.parent, so the parent must be set before the boxes are
            // built.
            record.parent = entry;
            // The old boxes are disposed, not only removed: an error icon left on a removed box
            // keeps blinking and throws.
            while (dynamicTableLayoutPanel.Controls.Count > 0)
            {
                dynamicTableLayoutPanel.Controls[0].Dispose();
            }
            fieldTextBoxes.Clear();

            if (IsAdd)
            {
                Text = "Add (" + secCode + ") " + nocType + returnType + " Entry Detail";

                DeleteButton.Visible = false;
            }
            else
            {
                Text = "Update (" + secCode + ") Entry Detail";
            }

            // Field order decides where each box sits in the three-column panel (label, box,
            // marker) and the order in which getRecordTextFromForm joins the texts.
            foreach (FieldInfo finfo in getRecordInfoForCurrentTab().recordFields)
            {
                // Field name label is created here
                Label lbl = new Label();
                lbl.Width = 200;
                lbl.Text = finfo.name;
                // The "lbl" suffix is what SetLabelText searches for with Controls.Find.
                lbl.Name = finfo.name + "lbl";
                lbl.TextAlign = ContentAlignment.MiddleRight;
                lbl.Dock = DockStyle.Right;
                lbl.Anchor = AnchorStyles.Top;
                dynamicTableLayoutPanel.Controls.Add(lbl);
                // Field value MaskedTextbox is defined here
                MaskedTextBox tbox = new MaskedTextBox();
                tbox.BeepOnError = true;
                // The box name equals the field name, which AmtBox_Leave uses to find the matching
                // holder.
                tbox.Name = finfo.name;
                tbox.Width = 400;
                tbox.Mask = getMask(finfo);
                tbox.Dock = DockStyle.Left;
                tbox.Anchor = AnchorStyles.Top;
                // The record's text is loaded first, so setEnabled can overwrite it for derived
                // fields.
                tbox.Text = record.getFieldText(finfo);
                setEnabled(finfo, tbox);
                dynamicTableLayoutPanel.Controls.Add(tbox);

                SetLabelText(finfo, tbox);

                // Other Event listener for custom events
                WireUpEvents(finfo, tbox);
                // Adding mapping of Fieldinfo and Textbox to the List
                fieldTextBoxes.Add(new FieldInfoTextboxHolder(finfo, tbox));

                // The Posistion status label (M or O or R) is defined here
                Label lblPositionstatus = new Label();
                lblPositionstatus.TextAlign = ContentAlignment.MiddleLeft;
                lblPositionstatus.Dock = DockStyle.Left;
                lblPositionstatus.Anchor = AnchorStyles.Top;
                lblPositionstatus.Text = finfo.inclusionRequireMent;
                // Fields marked M or R are drawn in dark red.
                if (lblPositionstatus.Text == "M" || lblPositionstatus.Text == "R") { lblPositionstatus.ForeColor = Color.DarkRed; }
                dynamicTableLayoutPanel.Controls.Add(lblPositionstatus);
            }

            // After the controls are added, every row and column is set to AutoSize so the panel
            // fits its content.
            for (int i = 0; i < dynamicTableLayoutPanel.RowStyles.Count; i++)
            {
                dynamicTableLayoutPanel.RowStyles[i].SizeType = SizeType.AutoSize;
            }

            for (int j = 0; j < dynamicTableLayoutPanel.ColumnStyles.Count; j++)
            {
                dynamicTableLayoutPanel.ColumnStyles[j].SizeType = SizeType.AutoSize;
            }
        }
        catch (Exception ex)
        {
            Text = (ex.Message);
        }
    }

    /// <summary>
    /// Builds one "&amp;" per character of the field, so a field of length 3 gets
    /// "&amp;&amp;&amp;". The mask therefore sets the maximum length.
    /// </summary>
    private string getMask(FieldInfo fInfo)
    {
      StringBuilder mask = new StringBuilder();
      for (int i = 0; i < fInfo.Length; i++)
      {
        mask.Append("&");
      }
      return mask.ToString();
    }

    /// <summary>
    /// Fixes or prefills certain fields by name; all other boxes keep the record's text and stay
    /// enabled.
    /// </summary>
    public void setEnabled(FieldInfo finfo, MaskedTextBox textBox)
    {
      if (finfo.name == "RecordTypeCode")
      {
        textBox.Enabled = false;
        return;
      }
      else if (finfo.name == "AddendaTypeCode")
      {
        textBox.Text = getRecordInfoForCurrentTab().AddendaTypeCode;
        textBox.Enabled = false;
        return;
      }
      else if (finfo.name == "EntryDetailSequenceNumber")
      {
          // Takes the 15 characters at offset 80 of the parent entry; Substring(8, 7) keeps the
          // last seven of them. The box stays editable.
          string edTrace = this.record.parent.getFieldText(80, 15);
          textBox.Text = edTrace.Substring(8, 7);
        return;
      }
      else if (finfo.name == "AddendaSequenceNumber" && IsAdd)
      {
          // Only when adding is the sequence number set to the parent's current child count plus
          // one, for example 3 when two children exist.
          textBox.Text = Util.LeftpadNumeric(finfo, record.parent.children.Count + 1);
      }
      else if (finfo.name == "TraceNumber") {
          // The trace number is copied from the parent entry and locked.
          textBox.Text = this.record.parent.getFieldText(80, 15);
          textBox.Enabled = false;
      }
    }

     

    public RecordInfo getRecordInfoForCurrentTab()
    {
      // The selected tab index picks the layout, so IATAddendaInfo needs an entry for every tab.
      return IATAddendaInfo[addendaTabControl.SelectedIndex];
    }

    public RecordBase getRecordForCurrentTab()
    {
      return AddendaRecords[addendaTabControl.SelectedIndex];
    }

    /// <summary>
    /// Returns the given number of spaces; the length comes from the argument and not from the
    /// method name.
    /// </summary>
    public string get94CharEmptyString(int lenght)
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < lenght; i++) {
        sb.Append(' ');
      }
      return sb.ToString();
    }

    private void WireUpEvents(FieldInfo finfo, MaskedTextBox textBox)
    {
      if (finfo.name == "Amount" || finfo.name == "TotalAmount" || finfo.name == "DebitTotalAmount" || finfo.name == "CreditTotalAmount")
      {
        // Leave and TextChanged both go to the same handler, so the currency label updates while
        // typing and again on exit.
        textBox.Leave += AmtBox_Leave;
        textBox.TextChanged += AmtBox_Leave;
      }

      if (finfo.name == "RDFI" || finfo.name == "GO-ID/RDFI") {
          textBox.TextChanged += RDFI_TextChanged;
      }
    }

    private void RDFI_TextChanged(object sender, EventArgs e)
    {
      MaskedTextBox senderBox = sender as MaskedTextBox;
      if (senderBox != null)
      {
        string rdfi = senderBox.Text;
        // Works only on exactly eight digits. The first box named CheckDigit receives the computed
        // digit; shorter or non-numeric input leaves it unchanged.
        if (rdfi.Length == 8 && Rule.CheckIfNumeric(rdfi))
        {
          foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
          {
            if (holder.fInfo.name == "CheckDigit")
            {
              holder.TextBox.Text = EntryDetailCheckDigitValidator.CalculateCheckDigit(rdfi).ToString();
              break;
            }
          }
        }
      }
    }

    private void AmtBox_Leave(object sender, EventArgs e)
    {
      MaskedTextBox senderBox = sender as MaskedTextBox;
      if (senderBox != null)
      {
        // The sender is matched to its field by box name, so that SetLabelText gets the field's
        // length.
        foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
        {
          if (holder.fInfo.name == senderBox.Name)
          {
            SetLabelText(holder.fInfo, holder.TextBox);
            break;
          }
        }
      }
    }

    private void SetLabelText(FieldInfo finfo, MaskedTextBox textBox)
    {
      if (finfo.name == "Amount" || finfo.name == "TotalAmount" || finfo.name == "DebitTotalAmount" || finfo.name == "CreditTotalAmount")
      {
        // A full-length numeric amount gets an implied two-decimal point. For a length-10 field,
        // "0000012345" becomes "00000123.45", parsed as 123.45 and shown in the current culture's
        // currency format. Any other text puts the plain field name back.
        if (Rule.CheckIfNumeric(textBox.Text) && textBox.Text.Length == finfo.Length)
        {
          string amt = textBox.Text;
          string dec_amt = amt.Substring(0, amt.Length - 2) + "." + amt.Substring(amt.Length - 2, 2);
          // The string is parsed with the invariant culture because the decimal point inserted
          // above is always a period.
          double decTotAmt = double.Parse(dec_amt, CultureInfo.InvariantCulture);
          Control[] lblList = Controls.Find(finfo.name + "lbl", true);
          if (lblList.Length > 0)
          {
            lblList[0].Text = finfo.name + " (" + decTotAmt.ToString("C") + ")";
          }
        }
        else
        {
          Control[] lblList = Controls.Find(finfo.name + "lbl", true);
          if (lblList.Length > 0)
          {
            lblList[0].Text = finfo.name;
          }
        }
      }
    }


    private void SaveButton_Click(object sender, EventArgs e)
    {
      bool validForm = true;
      // With Suppress Validation checked, the record is saved without validation. Otherwise any
      // error keeps the dialog open, with the error grid filled by validateForm.
      if (!suppressCheckBox.Checked)
      {
        List<ValidationErrorInfo> errorsFound = validateForm();
        if (errorsFound.Count != 0)
        {
          validForm = false;
        }
      }

      if (validForm)
      {
        // Only the shown tab is read here; the other tabs had their text written back when they
        // were left.
        record.RecordText = getRecordTextFromForm();
        if (IsAdd)
        {
          // New records join the entry's children only on Save, so cancelling adds none.
          foreach (RecordBase addendaRecord in AddendaRecords)
          {
            entry.children.Add(addendaRecord);
            addendaRecord.parent = entry;
          }
        }

        foreach (RecordBase addendaRecord in AddendaRecords)
        {
          addendaRecord.recordRow.AcceptChanges();
          // EntryID is written after AcceptChanges, so this assignment leaves each row marked as
          // modified.
          addendaRecord.recordRow["EntryID"] = addendaRecord.parent.recordRow["ID"];
        }

        AddedSussessfully = true;
        Close();
      }
    }

    /// <summary>
    /// Visits every tab in turn, saving the current tab first. Each SelectTab runs Deselecting,
    /// which saves the tab being left, and SelectedIndexChanged, which rebuilds the panel. Rules
    /// are checked box by box, and each new error is tagged with its tab index. The last tab is
    /// left selected.
    /// </summary>
    private List<ValidationErrorInfo> validateForm()
    {
      getRecordForCurrentTab().RecordText = getRecordTextFromForm();

      errorProvider1.Clear();
      errorDataGridView.DataSource = null;
      List<ValidationErrorInfo> errorInfo = new List<ValidationErrorInfo>();
        foreach (TabPage tPage in addendaTabControl.TabPages)
        {
            addendaTabControl.SelectTab(tPage);
            buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType, 1);
            // Errors from index firstTabErrorIndex on belong to this tab, so only they get its tab
            // number below.
            int firstTabErrorIndex = errorInfo.Count;
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
            {
                // AddendaSequenceNumber is never checked by a rule here or in the other validation
                // loops.
                if (holder.fInfo.name != "AddendaSequenceNumber")
                {
                    foreach (Rule rule in holder.fInfo.rules)
                    {
                        if (!rule.Validate(record, holder.fInfo, getTextFromMaskedTextbox(holder.TextBox), errorInfo))
                        {
                            // The error icon shows the newest message in the list, which counts on
                            // a failing rule having appended its error.
                            errorProvider1.SetError(holder.TextBox, "Error: " + errorInfo[errorInfo.Count - 1].Message);
                        }
                    }
                }
            }
            foreach (ValidationErrorInfo error in errorInfo)
            {
                if (errorInfo.IndexOf(error) >= firstTabErrorIndex)
                {
                    error.ExtraData = addendaTabControl.SelectedIndex;
                }
            }
        }
      if (errorInfo.Count != 0)
      {
        // The hidden Tab column keeps each error's tab index so that a double-click can jump to
        // it.
        DataTable errorTable = new DataTable();
        errorTable.Columns.Add("Line Number");
        errorTable.Columns.Add("Error Message");
        errorTable.Columns.Add("Tab");

        foreach (ValidationErrorInfo vinfo in errorInfo)
        {
          DataRow row = errorTable.NewRow();
          row[0] = vinfo.LineNumber.ToString();
          row[1] = vinfo.Message;
          row[2] = vinfo.ExtraData;
          errorTable.Rows.Add(row);
        }

        errorDataGridView.DataSource = errorTable;
        errorDataGridView.Columns[0].DefaultCellStyle.BackColor = Color.Red;
        errorDataGridView.Columns[1].Width = 600;
        errorDataGridView.Columns[2].Visible = false;
      }
      return errorInfo;
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void dynamicTableLayoutPanel_Paint(object sender, PaintEventArgs e)
    {
    }
    private void AddAddendaIATSolo_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Removes only the shown tab's record. The loop runs backwards so that removing by row match
    /// skips no entry.
    /// </summary>
    private void DeleteButton_Click(object sender, EventArgs e)
    {
      for (int i = record.parent.children.Count - 1; i >= 0; i--)
      {
        if (record.parent.children[i].recordRow == record.recordRow)
        {
          record.parent.children.Remove(record.parent.children[i]);
        }
      }
      record.parent.children.Remove(record);
      // The row is marked deleted in its table as well as unlinked from the parent.
      record.recordRow.Delete();

      // Remaining addenda are renumbered 1, 2, 3… by list position. A sibling whose layout lookup
      // or field update throws is skipped silently.
      foreach (RecordBase sibling in record.parent.children)
      {
        try
        {
          RecordInfo rinfo = SchemaMgr.getRecordInfo(sibling);
          foreach (FieldInfo fi in rinfo.recordFields)
          {
            if (fi.name == "AddendaSequenceNumber")
            {
              sibling.setFieldText(fi, Util.LeftpadNumeric(fi, record.parent.children.IndexOf(sibling) + 1));
            }
          }
        }
        catch
        {

        }
      }
      Close();
    }

    /// <summary>
    /// The masked box's Text can be shorter than the mask, since blank prompt places are left out.
    /// Padding with spaces keeps each field at its fixed width, so "AB" under a five-character mask
    /// becomes "AB   ".
    /// </summary>
    private string getTextFromMaskedTextbox(MaskedTextBox tBox)
    {
      string rTxt = tBox.Text;
      if (rTxt.Length < tBox.Mask.Length)
      {
        StringBuilder sb = new StringBuilder(rTxt);
        while (sb.Length < tBox.Mask.Length)
        {
          sb.Append(' ');
        }
        rTxt = sb.ToString();
      }
      return rTxt;
    }

    private void addendaTabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
      // One panel serves all eight tabs; it is moved into the newly selected page and then
      // rebuilt.
      addendaTabControl.SelectedTab.Controls.Clear();
      addendaTabControl.SelectedTab.Controls.Add(dynamicTableLayoutPanel);
      buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType, 1);
      //if there were validation errors we'll want to validate the controls from newly built tab selection.
      if (errorDataGridView.Rows.Count > 0)
      {
        List<ValidationErrorInfo> errorInfo = new List<ValidationErrorInfo>();
        foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
        {
          if (holder.fInfo.name != "AddendaSequenceNumber")
          {
            foreach (Rule rule in holder.fInfo.rules)
            {
              if (!rule.Validate(record, holder.fInfo, getTextFromMaskedTextbox(holder.TextBox), errorInfo))
              {
                errorProvider1.SetError(holder.TextBox, "Error: " + errorInfo[errorInfo.Count - 1].Message);
              }
            }
          }
        }
      }
    }

    private void addendaTabControl_Selecting(object sender, TabControlCancelEventArgs e)
    {
    }

    private string getRecordTextFromForm()
    {
      StringBuilder sb = new StringBuilder();
      // The texts are joined in field order with no separator, so each field's fixed width sets
      // where the next one begins.
      foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
      {
        sb.Append(getTextFromMaskedTextbox(holder.TextBox));
      }
      return sb.ToString();
    }

    /// <summary>
    /// Runs while SelectedIndex still points at the tab being left, so the right record gets the
    /// text before the panel is rebuilt.
    /// </summary>
    private void addendaTabControl_Deselecting(object sender, TabControlCancelEventArgs e)
    {
      getRecordForCurrentTab().RecordText = getRecordTextFromForm();
    }

    private void errorDataGridView_DoubleClick(object sender, EventArgs e)
    {
      if (errorDataGridView.SelectedRows.Count > 0)
      {
        // The hidden Tab cell holds the tab index. Setting SelectedIndex rebuilds the panel
        // through SelectedIndexChanged before the rules run again below.
        string idxStr = errorDataGridView.SelectedRows[0].Cells[2].Value.ToString();
        addendaTabControl.SelectedIndex = Int32.Parse(idxStr);
        List<ValidationErrorInfo> errorInfo = new List<ValidationErrorInfo>();
        foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
        {
          if (holder.fInfo.name != "AddendaSequenceNumber")
          {
            foreach (Rule rule in holder.fInfo.rules)
            {
              if (!rule.Validate(record, holder.fInfo, getTextFromMaskedTextbox(holder.TextBox), errorInfo))
              {
                errorProvider1.SetError(holder.TextBox, "Error: " + errorInfo[errorInfo.Count - 1].Message);
              }
            }
          }
        }
      }
    }
  }
}
