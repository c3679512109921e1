using System;
using System.Windows.Forms;

namespace ACHparser
{
    /// <summary>
    /// provides a tree node visual representation of an ACH record.(for use by the visual parsedatafile class when creating
    /// it's tree node representation)
    /// </summary>
    public class ACHParserTreeNode:TreeNode
    {
        public ACHParserTreeNode(string text):base(text){}
        public ACHParserTreeNode(string text, ACHParserTreeNode[] children):base(text,children){}
        public ACHParserTreeNode(string text,int imageIndex,int selectedImageIndex):base(text,imageIndex,selectedImageIndex){}
        public ACHParserTreeNode(string text,int imageIndex,int selectedImageIndex,ACHParserTreeNode[] children):base(text,imageIndex,selectedImageIndex,children){}

        private RecordBase _record;

        public RecordBase ACHRecord
        {
            get
            {
                // Reading this before a record is assigned throws instead of returning null, so
                // callers must set it first.
                if (this._record!=null)
                {
                    return this._record;
                }else
                {
                    throw new InvalidOperationException("The record text has not been set this operation is invalid");
                }
            }
            set
            {
                this._record = value;
            }
        }


    }
}
