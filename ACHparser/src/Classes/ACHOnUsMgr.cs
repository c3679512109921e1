/*
 * Splits a parsed ACH file into two copies: one keeps only entries for a given receiving routing
 * number inside batches from a given originating routing number, and the other keeps everything
 * else. Each split copies the file's DataTable and rebuilds a file, batch, entry and addenda tree
 * over the copy. It collects the unwanted entries and removes them through DeleteEntry, which
 * cascades to DeleteBatch and Deletefile when a parent empties. The surviving rows are padded to a
 * multiple of ten, control records and batch numbers are rewritten, and the rows are joined into
 * fixed-length text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace ACHparser.Classes
{
  class ACHOnUsMgr
  {


    /// <summary>
    /// Clears every row of the table the file row belongs to, not just the file's own record, then
    /// drops the node's row reference.
    /// </summary>
    public static void Deletefile(RecordBase file)
    {
      file.recordRow.Table.Rows.Clear();

     file.recordRow = null;

    }

    /// <summary>
    /// Removes a batch's addenda, entry, control and header rows, then detaches it from the file
    /// node. When it is the file's only batch, the whole table is cleared instead, so a header is
    /// never left with no batches.
    /// </summary>
    public static  void DeleteBatch(RecordBase batchNode)
    {
      if (batchNode.parent.children.Count == 1)
      {
        Deletefile(batchNode.parent);
        return;
      }

      foreach (RecordBase entry in batchNode.children)
      {
        foreach (RecordBase addenda in entry.children)
        {
          batchNode.recordRow.Table.Rows.Remove(addenda.recordRow);
        }

          batchNode.recordRow.Table.Rows.Remove(entry.recordRow);
      }

      batchNode.recordRow.Table.Rows.Remove(batchNode.controlRecord.recordRow);
        batchNode.recordRow.Table.Rows.Remove(batchNode.recordRow);
        batchNode.parent.children.Remove(batchNode);
    } 

    /// <summary>
    /// Removes one entry and its addenda rows. If it is the last entry in its batch, the batch is
    /// deleted instead, which may in turn clear the whole table: deleting every entry of a
    /// one-batch file ends with an empty table.
    /// </summary>
    public static void DeleteEntry(RecordBase entryNode)
    {
      if (entryNode.parent.children.Count == 1)
      {
        DeleteBatch(entryNode.parent);
        return;
      }

      RecordBase entry = entryNode;

      foreach (RecordBase addendum in entry.children)
      {
        entryNode.recordRow.Table.Rows.Remove(addendum.recordRow);
      }
      // Detaching from the parent list keeps the Count check above accurate for the next deletion
      // in the same batch.
      entry.parent.children.Remove(entry);

      entryNode.recordRow.Table.Rows.Remove(entry.recordRow);
    }

    /// <summary>
    /// Cuts 9-digit routing numbers to their first 8 digits to match the 8-wide fields compared
    /// later, so 123456789 becomes 12345678; other lengths pass through unchanged. Both passes
    /// share result, so it ends false if either split leaves no rows.
    /// </summary>
    public static bool GetAchOnUs(RecordBase file, string rdfi, string odfi, out ACHOnUsResults OnUsResult, out ACHOnUsResults OtherData)
    {
      bool result = true;
      OnUsResult = new ACHOnUsResults();
      OtherData = new ACHOnUsResults();

      string shortRdfi;
      if (rdfi.Length == 9)
      {
        shortRdfi = rdfi.Substring(0, 8);
      }
      else
      {
        shortRdfi = rdfi;
      }

      string shortOdfi;
      if (odfi.Length == 9)
      {
        shortOdfi = odfi.Substring(0, 8);
      }
      else
      {
        shortOdfi = odfi;
      }

      // Each pass works on its own copy of the table, so deletions in the first pass do not affect
      // the second.
      OnUsResult = GetAchOnUs(file, shortRdfi, shortOdfi, true, ref result);
      OtherData = GetAchOnUs(file, shortRdfi, shortOdfi, false, ref result);

      return result;
    }

    /// <summary>
    /// Writes each batch's position among root's children, starting at 1, into the 7-wide field at
    /// offset 88 of both the header and its control record. This keeps the numbering contiguous
    /// after batches are removed.
    /// </summary>
    public static void reNumberBatches(RecordBase root)
    {
      int i = 1;
      foreach (RecordBase batch in root.children)
      {
        batch.setFieldText(88, 7, Util.LeftpadNumeric(7, i));
        batch.controlRecord.setFieldText(88, 7, Util.LeftpadNumeric(7, i));
      i++;
      }
    }


    /// <summary>
    /// removes all of the entrys that don't match the routing number, or, when isOnUs is false, all of the entrys that do match it. 
    /// </summary>
    /// <param name="file">the parsed ACH file</param>
    /// <param name="rdfi">routing number to get On Us transactions for </param>
    /// <param name="isOnUs">when false, returns all transactions but On Us transactions</param>
    public static ACHOnUsResults GetAchOnUs(RecordBase file, string rdfi, string odfi, bool isOnUs, ref bool result)
    {
      ACHOnUsResults returnValue = new ACHOnUsResults();
      // The copy leaves the caller's table untouched. All deletions and padding below act on
      // workTable, because every node's row comes from it.
      DataTable workTable = file.recordRow.Table.Copy();
      // Placeholder nodes give later records a non-null parent if a batch or entry row appears
      // before any header of that level.
      RecordBase root = new RecordBase(null); 
      RecordBase batch = new RecordBase(null);
      RecordBase entry = new RecordBase(null);

      //populate tree
      for (int i = 0; i < workTable.Rows.Count; i++)
      {
        RecordBase node = new RecordBase(workTable.Rows[i]); 

        if(node.IsFileHeader)
        {
          root = node;
        } 
        
        else if (node.IsFileControl){
          root.controlRecord = node;
          node.headerRecord = root;

          root.controlRecordRow = workTable.Rows[i]; 
        }

        else if (node.IsBatchHeader){
          batch = node; 
          node.parent = root;
          node.parent.children.Add(node);
        }
        
       else if(node.IsBatchControl) {
          batch.controlRecord = node;
          node.headerRecord = batch;
          
          batch.controlRecordRow = workTable.Rows[i];
        }

        else if(node.IsEntryDetail) {
          node.parent = batch;
          node.parent.children.Add(node);
        
          entry = node;
        }

        else if(node.IsAddenda) { 
          node.parent = entry;
          node.parent.children.Add(node);
        }

      }
     
      //we can now navigate this tree! 
      List<RecordBase> DeleteMe = new List<RecordBase>();

      // A batch is foreign when an originating number is given and the 8-wide field at offset 80
      // of its header differs from it. An empty odfi skips this check, so only the entry routing
      // field decides.
      bool IsForeignBatch;
      foreach (RecordBase batchOut in root.children)
      {
        IsForeignBatch = false;
        if (odfi.Length > 0 && batchOut.getFieldText(80, 8) != odfi)
        {
          IsForeignBatch = true;
        }
        foreach (RecordBase entryOut in batchOut.children)
        {
          // On-us mode drops entries whose 8-wide field at offset 4 differs from rdfi or that sit
          // in a foreign batch. The other mode drops exactly the complement, so the two results
          // split the entries between them.
          if (isOnUs)
          {
            if (entryOut.getFieldText(4, 8) != rdfi || IsForeignBatch)
            {
              DeleteMe.Add(entryOut);
            }
          }
          else
          {
            if (entryOut.getFieldText(4, 8) == rdfi && !IsForeignBatch)
            {
              DeleteMe.Add(entryOut);
            }
          }
        }
      }


      // Deleting after the scan avoids changing children lists while they are being enumerated.
      for (int i = 0; i < DeleteMe.Count; i++)
      {
        DeleteEntry(DeleteMe[i]);
      }


      //fix file control record...
      if (workTable.Rows.Count == 0)
      {
        result = false;
      }

      else
      {
        // Drops existing filler rows, whose column 1 starts with a long run of nines, before
        // working out how many are needed.
        List<DataRow> NinesRows = new List<DataRow>(); 
        foreach (DataRow nr in root.recordRow.Table.Rows)
        {
          if (nr[1].ToString().StartsWith("99999999999999999999999999999999999999"))
        {
            NinesRows.Add(nr);
          }
        }

        foreach (DataRow nr in NinesRows)
        {
          root.recordRow.Table.Rows.Remove(nr);
        }

        int numberOfRows = root.recordRow.Table.Rows.Count; 
        // Pads to a multiple of ten rows, at least ten: 4 rows get 6 added, 23 rows get 7 to reach
        // 30, and 20 rows get none.
        int numberToAdd = 0;
        if (numberOfRows < 10)
        {
          numberToAdd =  10-numberOfRows;
        }
        else if(numberOfRows % 10 != 0)
        {
          numberToAdd = 10 - numberOfRows % 10;
        }

        for (int i = 0; i < numberToAdd; i++)
        {
          DataRow r = root.recordRow.Table.NewRow();
          r[0] = "Padding";
          r[1] = Util.getPaddingString();
          root.recordRow.Table.Rows.Add(r);
        }

        // Batch controls are rewritten first, then the file control, then the batch numbers, all
        // after the row set is final.
        foreach (RecordBase batchOut in root.children)
        {
          Util.FixBatchControl(batchOut);
        }

        Util.FixFileControl(root);
        reNumberBatches(root);

        StringBuilder sb = new StringBuilder();
        // Each record's column 1 text is right-padded with spaces to the fixed record length and
        // concatenated with no line separators.
        foreach (DataRow row in workTable.Rows)
        {
          StringBuilder rowString = new StringBuilder(row[1].ToString());
          while (rowString.Length < FileConstants.FILE_RECORD_LENGTH)
          {
            rowString.Append(' ');
          }
          sb.Append(rowString.ToString());
        }
        returnValue.FileData = sb.ToString();

        SetResultValues(root, ref returnValue);

      }

        return returnValue;
    }



    /// <summary>
    /// Fills counts and totals from the file control record of a file-header node; any other node
    /// leaves OnUsData unchanged. ADV files use 20-digit amount fields split 18+2, and others use
    /// 12-digit fields split 10+2.
    /// </summary>
    public static void SetResultValues(RecordBase record, ref ACHOnUsResults OnUsData)
    {
      
      if (record.IsFileHeader && record.IsADV)
      {
        long parsedValue;
        string controlRecordBatchCount = record.controlRecord.getFieldText(2, 6);

        // parsedValue only checks that the field holds digits. Counts are taken from it directly,
        // while amounts are parsed again with two implied decimals.
        if (long.TryParse(controlRecordBatchCount, out parsedValue))
        {
          OnUsData.BatchCount = parsedValue;
        }


        string controlRecordTransactionCount = record.controlRecord.getFieldText(14, 8);
        if (long.TryParse(controlRecordTransactionCount, out parsedValue))
        {
          OnUsData.TransactionCount = parsedValue;
        }

        string controlRecordTotalDebits = record.controlRecord.getFieldText(32, 20);
        // A 20-digit amount above long.MaxValue fails this check and leaves TotalDebits unset.
        // Conversion failures inside are also swallowed.
        if (long.TryParse(controlRecordTotalDebits, out parsedValue))
        {
          try
          {
            string debitsString1 = controlRecordTotalDebits.Substring(0, 18);
            string debitsString2 = controlRecordTotalDebits.Substring(18, 2);

            // Inserts the invariant decimal point before the last two digits: 00000000000001234567
            // becomes 000000000000012345 + . + 67, which is 12345.67, shown as currency in the
            // current culture.
            string debitsString = debitsString1 + System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator + debitsString2;

            double totalDebits = Convert.ToDouble(debitsString, System.Globalization.CultureInfo.InvariantCulture);
            OnUsData.TotalDebits = String.Format("{0:C}", totalDebits);
          }

          catch (Exception)
          {
            
          }
        }

        string controlRecordTotalCredits = record.controlRecord.getFieldText(52, 20);
        if (long.TryParse(controlRecordTotalCredits, out parsedValue))
        {
          try
          {
            string creditsString1 = controlRecordTotalCredits.Substring(0, 18);
            string creditsString2 = controlRecordTotalCredits.Substring(18, 2);
            string creditsString = creditsString1 + System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator + creditsString2;
            double totalCredits = Convert.ToDouble(creditsString, System.Globalization.CultureInfo.InvariantCulture);
            OnUsData.TotalCredits = String.Format("{0:C}", totalCredits);
          }
          catch (Exception)
          {
           
          }
        }
      }
      
      else if (record.IsFileHeader && !record.IsADV)
      {
        long parsedValue;
        string controlRecordBatchCount = record.controlRecord.getFieldText(2, 6);
        if (long.TryParse(controlRecordBatchCount, out parsedValue))
        {
          OnUsData.BatchCount = parsedValue;
        }

        string controlRecordTransactionCount = record.controlRecord.getFieldText(14, 8);
        if (long.TryParse(controlRecordTransactionCount, out parsedValue))
        {
          OnUsData.TransactionCount = parsedValue;
        }

        string controlRecordTotalDebits = record.controlRecord.getFieldText(32, 12);
        
        // For example, 000000012345 becomes 0000000123 + . + 45, which is 123.45, formatted as
        // currency in the current culture.
        if (long.TryParse(controlRecordTotalDebits, out parsedValue))
        {
          string debitsString1 = controlRecordTotalDebits.Substring(0, 10);
          string debitsString2 = controlRecordTotalDebits.Substring(10, 2);

          string debitsString = debitsString1 + System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator + debitsString2; 
          
          double totalDebits = Convert.ToDouble(debitsString, System.Globalization.CultureInfo.InvariantCulture);
          OnUsData.TotalDebits = String.Format("{0:C}", totalDebits);
        }


        // Credits follow at offset 44, directly after the 12-wide debit field.
        string controlRecordTotalCredits = record.controlRecord.getFieldText(44, 12);
        if (long.TryParse(controlRecordTotalCredits, out parsedValue))
        {

          string creditsString1 = controlRecordTotalCredits.Substring(0, 10);
          string creditsString2 = controlRecordTotalCredits.Substring(10, 2); 
          
          
          string creditsString = creditsString1 + System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator + creditsString2; 

          double totalCredits = Convert.ToDouble(creditsString, System.Globalization.CultureInfo.InvariantCulture);

          OnUsData.TotalCredits = String.Format("{0:C}", totalCredits);
        }
      }

    }
  }
}
