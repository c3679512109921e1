namespace ACHparser
{
    public static class FileConstants
    {
        public const int FILE_RECORD_LENGTH = 94;
    }
}
