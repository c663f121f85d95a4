namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// Layout constants of the FLT file: a line is "PREFIX;value", and list values (crew names,
    /// weights, arms, ...) are joined by the same field delimiter.
    /// </summary>
    public static class FORMAT_FLTStructure
    {
        public const char cmFLT_FieldDelimiter = ';';
    }
}
