namespace BravoLia.TsIsmCore.Settings
{
    /// <summary>
    /// Determine data type of an user-definited attribute
    /// </summary>
    public enum UserDefinedAttributeType
    {
        /// <summary>
        /// This is zero-based, so an unset value reads as STRING.
        /// </summary>
        STRING,
        INT,
        DOUBLE,
        DATE,
        OPTION
    }
}
