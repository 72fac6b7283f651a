namespace App
{
    /// <summary>
    /// One entry of AppSettings.BuildFeatureList.
    /// </summary>
    internal sealed class FeatureItem
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public int Number { get; set; }

        public string Group { get; set; }

        public string Detail { get; set; }

        /// <summary>
        /// Enabled holds text, not a flag.
        /// </summary>
        public string Enabled { get; set; }
    }
}
