namespace Service.Utils.Report
{
    /// <summary>
    /// Russian grammatical cases. Nominative is 0, so it is the default value.
    /// </summary>
    public enum TextCase
    {
        Nominative,   // именительный
        Genitive,     // родительный
        Dative,       // дательный
        Accusative,   // винительный
        Instrumental, // творительный
        Prepositional // предложный
    }
}
