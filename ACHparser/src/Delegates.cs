namespace ACHparser
{
    /// <summary>
    /// Method to call with no parameters
    /// </summary>
    public delegate void CallMethodAsyncNoArgs();

    /// <summary>
    /// Method to call with list of validation errors as a parameter
    /// </summary>
    /// <param name="errors"></param>
    public delegate void ValidateFileAsync(System.Collections.Generic.List<ValidationErrorInfo> errors);
}
