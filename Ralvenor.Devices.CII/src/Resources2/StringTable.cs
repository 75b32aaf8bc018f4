namespace Resources2
{
    internal static class StringTable
    {
        internal static string GetString247()
        {
            return "Data profiles can not be loaded: ";
        }

        internal static string GetString249()
        {
            return "Data profiles can not be saved: ";
        }

        /// <summary>CSV file name format: {0} push type, {1} unique identifier. CsvFileLogger renames files ending in "_.csv".</summary>
        internal static string GetString250()
        {
            return "CII-Data_{0}_{1}_.csv";
        }
    }
}
