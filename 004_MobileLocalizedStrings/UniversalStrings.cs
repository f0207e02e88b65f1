namespace Mobile.LocalizedStrings
{
    /// <summary>
    /// Texts that read the same in every language.
    /// </summary>
    public static class UniversalStrings
    {
        /// <summary>A deal id shown as a link.</summary>
        public const string DID0 = "#{0}";
    }
}
