namespace BravoLia.TsIsmCore.Data.Handler
{
    using BravoLia.TsIsmCore.Data.Handler.Impl;

    /// <summary>
    /// In charge of returning a Data Handler based in the User Mode
    /// </summary>
    public class DataHandlerFactory
    {
        public const int ANALYSISMODE = 1;
        public const int MODELMODE = 2;

        /// <summary>
        /// Gets a IDataHandler
        /// </summary>
        /// <param name="type">User Mode (Model or Analysis)</param>
        /// <returns>A IDataHandler instance</returns>
        public static IDataHandler GetDataHandler(int type)
        {
            // Only ANALYSISMODE yields a handler. MODELMODE and every other value return null, so
            // callers must check the result.
            switch (type)
            {
                case ANALYSISMODE:
                    return new AnalysisDataHandler();
            }
            return null;

        }

    }
}
