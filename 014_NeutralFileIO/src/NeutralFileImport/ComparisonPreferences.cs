namespace NeutralFileIO.NeutralFileImport {
    /// <summary>
    /// Holds the options used when an imported structural model is compared with the existing one.
    /// The constructor assigns nothing, so every flag starts as false and a new instance means
    /// every option is off until the caller sets it.
    /// </summary>
    public class ComparisonPreferences {
        /// <summary>
        /// Gets or sets a value indicating whether [changed fields only].
        /// </summary>
        /// <value><c>true</c> if [changed fields only]; otherwise, <c>false</c>.</value>
        public bool ChangedFieldsOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [do not delete items].
        /// </summary>
        /// <value><c>true</c> if [do not delete items]; otherwise, <c>false</c>.</value>
        public bool DoNotDeleteItems { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ignore all new items].
        /// </summary>
        /// <value><c>true</c> if [ignore all new items]; otherwise, <c>false</c>.</value>
        public bool IgnoreAllNewItems { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show ids].
        /// </summary>
        /// <value><c>true</c> if [show ids]; otherwise, <c>false</c>.</value>
        public bool ShowIds { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [update section and grade only].
        /// </summary>
        /// <value><c>true</c> if [update section and grade only]; otherwise, <c>false</c>.</value>
        public bool UpdateSectionAndGradeOnly { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComparisonPreferences" /> class.
        /// </summary>
        public ComparisonPreferences() {
        }
    }
}
