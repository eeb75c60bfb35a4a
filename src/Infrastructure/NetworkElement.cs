namespace Infrastructure
{
    /// <summary>
    /// NetworkElement source to store network element information.
    /// </summary>
    public class NetworkElement
    {
        #region source

        /// <summary>
        /// Gets or sets DisplayText
        /// </summary>
        public string DisplayText { get; set; }

        /// <summary>
        /// Gets or sets FolderName
        /// </summary>
        public string FolderName { get; set; }

        /// <summary>
        /// Gets or sets FolderType
        /// </summary>
        public NetworkType FolderType { get; set; }

        #endregion
    }
}
