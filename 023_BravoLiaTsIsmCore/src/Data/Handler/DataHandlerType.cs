namespace BravoLia.TsIsmCore.Data.Handler
{
    /// <summary>
    /// The kinds of data handler that DataHandlerFactory.GetDataHandler gives.
    /// </summary>
    public static class DataHandlerType
    {
        /// <summary>The ISM link works on the analysis data (DataHandlerFactory.ANALYSISMODE).</summary>
        public const int Ism = DataHandlerFactory.ANALYSISMODE;
    }
}
