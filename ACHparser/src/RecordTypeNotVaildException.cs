/*
 * Exception type with default and message-only constructors, both passing straight to Exception.
 */
using System;

namespace ACHparser
{
  public class RecordTypeNotVaildException : Exception
  {
    public RecordTypeNotVaildException()
      : base()
    {

    }

    public RecordTypeNotVaildException(string msg)
      : base(msg)
    {
    
    }
  }
}
