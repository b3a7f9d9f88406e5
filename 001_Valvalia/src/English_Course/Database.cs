namespace English_Course
{
    // intent keys between the flash card study pages and FlashListEnd (FlashListEnd reads these names)
    public static class Database
    {
        /// <summary>
        /// Value of the intent key; FlashListEnd looks extras up by these exact strings.
        /// </summary>
        public const string codeid = "codeID";
        public const string SelectionTemp = "Selection";
        public const string Listname = "title";
        public const string levell = "level";
        /// <summary>
        /// The constant name and the key text differ; the key is "MaxQuestion".
        /// </summary>
        public const string MaxTotalScore = "MaxQuestion";
        /// <summary>
        /// Senders and FlashListEnd must both use this constant so the key text matches exactly.
        /// </summary>
        public const string TotalCorrect = "Corrcet";
        public const string TotalWrong = "Wrong";
    }
}
