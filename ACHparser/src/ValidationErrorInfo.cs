namespace ACHparser
{
    /// <summary>
    /// this class is designed to package together information on any validation errors 
    /// that have occured. the information packaged up in this class will be used to
    /// inform the user as to what validation error occured.
    /// </summary>
    public class ValidationErrorInfo
    {
        private int lineNumber;
        public int LineNumber
        {
            get
            {
                return this.lineNumber;
            }
            set
            {
                this.lineNumber = value;
            }
        }
        private string message;
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
        /// <summary>
        /// This is optional extra data and stays null unless a caller sets it.
        /// </summary>
        private int? extraData = null;
        public int? ExtraData
        {
            get
            {
                return this.extraData;
            }
            set
            {
                this.extraData = value;
            }
        }
        //start OFAC
        public bool isOfacError = false;
        /// <summary>
        /// Set only for OFAC scan errors, which are marked by isOfacError.
        /// </summary>
        public ACHparser.Classes.ScanResult OFACResults;
        //end OFAC
    }
}
