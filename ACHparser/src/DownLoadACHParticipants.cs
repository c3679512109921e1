/*
 * A dialog downloads the Fed ACH participants file from the configured link on a worker thread,
 * then splits the text into fixed 155-character records. It loads those records into the
 * ACHDirectoryStaging table of a DataDataSet and writes that dataset in binary form to a file
 * named "ACHDirectory". On success it clears ParticipantMgr._participants and calls
 * RDFIMgr.UpdateRDFITable. The worker touches controls only through Invoke, and the Cancel handler
 * closes the same stream fields and aborts the thread. The Paticipants string carries either the
 * downloaded text or the "Cancelled" marker that the worker's catch checks.
 */
namespace ACHparser
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Security.Permissions;
    using System.Threading;
    using System.Windows.Forms;
    using System.Data;
    using System.Data.SqlClient;
    #region ***********USING STATEMENTS***********
    using System.Runtime.Serialization.Formatters.Binary;
#endregion


    public class DownLoadACHParticipants : Form
    {

        /// <summary>
        /// Lets the worker thread pass the bytes read so far and the expected total to
        /// UpdateProgress on the UI thread.
        /// </summary>
        private delegate void UpdateProgessCallback(long BytesRead, long TotalBytes);
        /// <summary>
        /// Lets UpdateACHDirectory pass a step count and the step total to UpdateProgressDataInsert
        /// on the UI thread.
        /// </summary>
        private delegate void UpdateProgessCallbackInsert(long current, long total);
        private delegate void CloseForm();

        private System.ComponentModel.IContainer components = null;

        private ProgressBar prgDownload;
        private Label lblProgress;
        private Button downloadButton;
        private Button cancelButton;
        private Label label1;

        private PictureBox downloadpictureBox;

        #region variable  declarations



        /// <summary>
        /// The worker thread and the streams are fields so that the Cancel handler, on the UI
        /// thread, can close and abort them while a download is running.
        /// </summary>
        private Thread thrDownload;
        private System.IO.Stream responseStream;
        private System.IO.Stream localStream;
        private HttpWebRequest webRequest;
        private HttpWebResponse webResponse;

        /// <summary>
        /// Static, so every instance of this form shares one value; it holds the latest computed
        /// percentage.
        /// </summary>
        private static int PercentProgress;
        private static SqlTransaction UpdateTransaction;

        /// <summary>
        /// Holds the downloaded file text. It is set to "Cancelled" by Cancel and to an empty
        /// string when saving the directory fails.
        /// </summary>
        public string Paticipants;
#endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture box starts hidden and is shown by the first byte-progress update.
        /// </summary>
        private void InitializeComponent()
        {
            this.prgDownload = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.downloadButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.downloadpictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.downloadpictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // prgDownload
            // 
            this.prgDownload.Location = new System.Drawing.Point(22, 80);
            this.prgDownload.Name = "prgDownload";
            this.prgDownload.Size = new System.Drawing.Size(426, 23);
            this.prgDownload.TabIndex = 0;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new System.Drawing.Point(29, 62);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(102, 14);
            this.lblProgress.TabIndex = 1;
            this.lblProgress.Text = "Awaiting Download";
            // 
            // downloadButton
            // 
            this.downloadButton.Location = new System.Drawing.Point(281, 31);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(75, 23);
            this.downloadButton.TabIndex = 2;
            this.downloadButton.Text = "DownLoad";
            this.downloadButton.UseVisualStyleBackColor = true;
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(373, 31);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label1.Location = new System.Drawing.Point(280, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Click the download button to start.";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // downloadpictureBox
            // 
            this.downloadpictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.downloadpictureBox.Image = global::ACHparser.Properties.Resources.download_FTP_00;
            this.downloadpictureBox.InitialImage = global::ACHparser.Properties.Resources.download_FTP_00;
            this.downloadpictureBox.Location = new System.Drawing.Point(4, -3);
            this.downloadpictureBox.Name = "downloadpictureBox";
            this.downloadpictureBox.Size = new System.Drawing.Size(271, 63);
            this.downloadpictureBox.TabIndex = 5;
            this.downloadpictureBox.TabStop = false;
            this.downloadpictureBox.Visible = false;
            // 
            // DownLoadACHParticipants
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(469, 125);
            this.Controls.Add(this.downloadpictureBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.downloadButton);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.prgDownload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DownLoadACHParticipants";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DownLoad Fed ACH Participants";
            this.Load += new System.EventHandler(this.DownLoadACHParticipants_Load);
            ((System.ComponentModel.ISupportInitialize)(this.downloadpictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #region ***********FORM EVENTS***********

        public DownLoadACHParticipants()
        {

            System.GC.Collect();
            InitializeComponent();
        }

        private void DownLoadACHParticipants_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on the worker thread and takes the URL as an object so that it fits
        /// ParameterizedThreadStart. The whole file is buffered in memory before it is parsed, and
        /// every path ends in the finally block, which closes this window.
        /// </summary>
        [WebPermissionAttribute(SecurityAction.Demand)]
        private void Download(object _URL)
        {
            string URL = _URL.ToString();
            // Set when the download or the save fails, and shown before the window closes.
            string failure = null;
            using (System.Net.WebClient Client = new WebClient())
            {
                try
                {
         
                    webRequest = (HttpWebRequest)System.Net.WebRequest.Create(URL);

                    webRequest.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
                    // This response only supplies the size used for the progress bar; the body is
                    // read through the WebClient request below, so it is closed to free its
                    // connection for later downloads.
                    webResponse = (HttpWebResponse)webRequest.GetResponse();
                    Int64 fileSize = webResponse.ContentLength;
                    webResponse.Close();

                    responseStream = Client.OpenRead(URL);

                    localStream = new System.IO.MemoryStream();
                    int bytesSize = 0;
                    byte[] downBuffer = new byte[2048];

                    // Reads in 2048-byte chunks and reports after each one. Invoke blocks until
                    // the UI update finishes, so progress never runs ahead of the label.
                    while ((bytesSize = responseStream.Read(downBuffer, 0, downBuffer.Length)) > 0)
                    {
                        localStream.Write(downBuffer, 0, bytesSize);
                        this.Invoke(new UpdateProgessCallback(UpdateProgress), (new object[] { localStream.Length, fileSize }));
                    }

                    // The memory stream is rewound after writing; without this, ReadToEnd would
                    // start at the end and return nothing.
                    localStream.Seek(0, System.IO.SeekOrigin.Begin);
                    System.IO.StreamReader sr = new StreamReader(localStream);
                    Paticipants = sr.ReadToEnd();
                    sr.Close();

                    // An empty download skips the update entirely, shows no error, and the window
                    // still closes.
                    if (!string.IsNullOrEmpty(Paticipants))
                    {
                        string errorMsg = "";
                        if (UpdateACHDirectory(Paticipants, out errorMsg))
                        {
                           // The RDFI table is refreshed only after the directory file has been
                           // written, from the new file rather than the cached directory.
                           ParticipantMgr._participants = null;
                           RDFIMgr.UpdateRDFITable();
                        }
                        else
                        {
                            Paticipants = "";
                            failure = errorMsg;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Cancel closes the streams under the read, which is no failure to show.
                    if (Paticipants != "Cancelled") { failure = ex.Message; }
                }
                finally
                {
                    // The streams may already have been closed by Cancel; closing them again here
                    // has no effect.
                    if (responseStream != null) { responseStream.Close(); }
                    if (localStream != null) { localStream.Close(); }
                    // If the window has already gone, Invoke throws, and that exception is
                    // swallowed here so that the worker thread ends quietly.
                    try
                    {
                        if (failure != null) { this.Invoke(new MethodInvoker(delegate { MessageBox.Show(this, failure, "Error"); })); }
                        this.Invoke(new CloseForm(CloseThis));
                    }
                    catch (Exception)
                    {
                    }

                }
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from Download.
        /// </summary>
        private void UpdateProgress(long BytesRead, long TotalBytes)
        {

            downloadpictureBox.Visible = true;
            // Integer percentage; for example, 51200 of 204800 bytes gives 25. A response without a
            // content length gives a total of -1, and the bar then stays at 0.
            PercentProgress = TotalBytes > 0 ? Convert.ToInt32(((BytesRead * 100) / TotalBytes)) : 0;
            prgDownload.Value = PercentProgress;

            prgDownload.Update();

            lblProgress.Text = "Downloaded " + BytesRead + " out of " + TotalBytes + " (" + PercentProgress + "%)";

            lblProgress.Update();


        }

        /// <summary>
        /// Runs on the UI thread. The total is twice the record count. With 1000 records, the
        /// splitting steps 1 to 1000 give 0 to 50 percent, the row steps stop at 1800 (90 percent),
        /// and the final call with 100 of 100 shows 100 percent.
        /// </summary>
        private void UpdateProgressDataInsert(long current, long total)
        {
            PercentProgress = Convert.ToInt32(((current * 100) / total));
            prgDownload.Value = PercentProgress;
            // The directory is being built and saved now; Cancel is off so that no abort cuts the
            // file or the RDFI refresh short.
            cancelButton.Enabled = false;

            prgDownload.Update();

            // The label switches once the percentage reaches 89. With the 90 percent cap on row
            // steps, that happens near the end of row loading or at the final 100 percent call.
            if (PercentProgress < 89)
            {
                lblProgress.Text = "Formatting data and updating database (" + PercentProgress + "%)";
            }
            else
            {
                lblProgress.Text = "Updating database (" + PercentProgress + "%)";
            }
            lblProgress.Update();
        }

        /// <summary>
        /// Called through Invoke, because the worker thread must not close the form itself.
        /// </summary>
        private void CloseThis()
        {
            this.Close();
        }

        #endregion

        #region ***********FORM CONTROL EVENTS***********
        /// <summary>
        /// Disabling the button keeps a second worker from starting while this one runs.
        /// </summary>
        private void downloadButton_Click(object sender, EventArgs e)
        {
            downloadButton.Enabled = false;
           
            lblProgress.Text = "Download Starting";

            thrDownload = new Thread(new ParameterizedThreadStart(Download));
            thrDownload.Start(ACHparser.Properties.Settings.Default.ACHParticipantsDownloadLink);

        }
        /// <summary>
        /// The marker is set before the streams are closed, so that the exception this causes in
        /// the worker's read is recognised as a cancel and not shown as an error.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Paticipants = "Cancelled";
           
                downloadButton.Enabled = true;
         
            if (webResponse != null) { webResponse.Close(); }
            if (responseStream != null) { responseStream.Close(); }
            if (localStream != null) { localStream.Close(); }
            if (thrDownload != null) { thrDownload.Abort(); }

            prgDownload.Value = 0;
            lblProgress.Text = "Download Stopped";
            downloadpictureBox.Visible = false;
        }
        #endregion

        #region ***********ACH DIRECTORY UPDATE METHODS***********
        /// <summary>
        /// Called from the worker thread, which is why progress goes through Invoke. It returns
        /// false with a message when the length check fails or when any step throws, and true after
        /// the file has been written.
        /// </summary>
        public bool UpdateACHDirectory(string content, out string errorMsg)
        {
            try
            {
                System.GC.Collect();
                //strip off \r and \n they are not needed.
                string sourceFileContents = content ;
                // Line breaks are removed so that the records lie back to back. A carriage return
                // is removed only when a newline is also present.
                if (sourceFileContents.IndexOf("\n") >= 0)
                {
                    sourceFileContents = sourceFileContents.Replace("\n", "");
                    sourceFileContents = sourceFileContents.Replace("\r", "");
                }
                //each record is a fixed length
                if (sourceFileContents.Length % 155 != 0)
                {
                    errorMsg = "There is a problem with the file format. Try downloading the file again";
                    return false;
                }
                //get the number of records in the file/string
                long recordCount = sourceFileContents.Length / 155;
                // intialize the dataset
                DataDataSet ds = new DataDataSet();
                
                //calculates total steps for progress bar
                long total = recordCount * 2;
                long showPercentOverAllAtPercent = 0;
                //Used for the progress bar steps
                showPercentOverAllAtPercent = (long)(total * .9);

                long current = 0;

                int i = 0;
                // The array is sized exactly to the record count. The loop below advances 155
                // characters at a time until the end of the string, filling one slot per record.
                string[] records = new string[recordCount];
                int lastIndex = 0;
                long end = sourceFileContents.Length - 1;
                while (lastIndex < end)
                {
                    records[i] = sourceFileContents.Substring(lastIndex, 155);
                    lastIndex = lastIndex + 155;
                    i++;
                    current = current + 1;
                    this.Invoke(new UpdateProgessCallbackInsert(UpdateProgressDataInsert), (new object[] { current, total  }));
                   
                }
                // A fresh dataset replaces the one created above. The UID column then numbers the
                // added rows 0, 1, 2 and so on.
                ds = new DataDataSet();
                ds.ACHDirectoryStaging.UIDColumn.AutoIncrementSeed = 0;
                ds.ACHDirectoryStaging.UIDColumn.AutoIncrementStep = 1;
                
                foreach (string FEDRecord in records)
                {
                    // Fields are cut by fixed offsets, from the routing number at 0 to 8 up to the
                    // filler at 149 to 153. The last character of each record, offset 154, is not
                    // mapped.
                    DataDataSet.ACHDirectoryStagingRow FEDRow = ds.ACHDirectoryStaging.NewACHDirectoryStagingRow();
						
                    FEDRow.RoutingNumber = FEDRecord.Substring(0 , 9 );
                    FEDRow.OfficeCode = FEDRecord.Substring(9 , 1 );
                    FEDRow.ServicingFRBNumber = FEDRecord.Substring(10 , 9 );
                    FEDRow.RecordTypeCode = FEDRecord.Substring(19 , 1 );
                    FEDRow.ChangeDate = FEDRecord.Substring(20 , 6 );
                    FEDRow.NewRoutingNumber = FEDRecord.Substring(26 , 9 );
                    FEDRow.CustomerName = FEDRecord.Substring(35 , 36 );
                    FEDRow.Address = FEDRecord.Substring(71 , 36 );
                    FEDRow.City = FEDRecord.Substring(107 , 20 );
                    FEDRow.StateCode = FEDRecord.Substring(127 , 2 );
                    FEDRow.Zipcode = FEDRecord.Substring(129 , 5 );
                    FEDRow.ZipcodeExtension = FEDRecord.Substring(134 , 4 );
                    FEDRow.TelephoneAreaCode = FEDRecord.Substring(138 , 3 );
                    FEDRow.TelephonePrefixNumber = FEDRecord.Substring(141 , 3 );
                    FEDRow.TelephoneSuffixNumber = FEDRecord.Substring(144 , 4 );
                    FEDRow.InstitutionStatusCode = FEDRecord.Substring(148 , 1 );
                    FEDRow.Filler = FEDRecord.Substring(149 , 5 );

                    ds.ACHDirectoryStaging.AddACHDirectoryStagingRow(FEDRow);
                    // Row steps are reported only below the cap. The remaining share is covered by
                    // the final 100 percent call after the file is written.
                    if (current < showPercentOverAllAtPercent)
                    {
                        current = current + 1;
                        this.Invoke(new UpdateProgessCallbackInsert(UpdateProgressDataInsert), (new object[] { current, total }));
                    }
                            
                }

                #region ***********serializable object to be used for later***********
                
                BinaryFormatter bFormatter = new BinaryFormatter();
                // With the Binary remoting format, the DataSet serializes its table data in binary
                // rather than as XML inside the formatter's stream.
                ds.RemotingFormat = System.Data.SerializationFormat.Binary;

                // The relative name resolves against the current working directory, and
                // FileMode.Create overwrites any earlier file there.
                using (FileStream fStream = new FileStream("ACHDirectory",FileMode.Create))
                {
                    //serializes my ds
                    bFormatter.Serialize(fStream, ds);
                    fStream.Flush();
                    fStream.Close();
                }
                // Marks completion at 100 percent once the file has been written.
                this.Invoke(new UpdateProgessCallbackInsert(UpdateProgressDataInsert), (new object[] { 100, 100 }));
                #endregion
                errorMsg = "";
                return true;
            }
            catch (Exception)
            {
                if (UpdateTransaction != null) { UpdateTransaction.Rollback(); }
                errorMsg = "There is a problem updating the ACH participants directory";
                return false;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
#endregion
    }
}
