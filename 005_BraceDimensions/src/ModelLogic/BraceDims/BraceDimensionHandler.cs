/*
 * Builds brace dimension sets in the active drawing. It hands a chosen set class the saved
 * settings, a shared offset object and a shared drawing input, then runs it. Each CreateDimN can
 * first reinitialize that input, while CreateAllDimensions initializes it once and runs all four
 * sets against the same input.
 */
namespace BraceDimensions.ModelLogic.BraceDims
{
    using System;
    using ViewModel;

    public class BraceDimensionHandler
    {
        /// <summary>
        /// The same offset instance goes to every set this handler creates, so offset changes one
        /// set makes are seen by the sets run after it.
        /// </summary>
        private readonly DimOffsets _dimOffsets = new DimOffsets();
        /// <summary>
        /// Kept for the handler's lifetime. With initializeDwgInput false, a set runs on whatever
        /// input an earlier call gathered.
        /// </summary>
        private readonly DrawingInput _dwgInput = new DrawingInput();

        #region Public Constructors

        public BraceDimensionHandler()
        {
        }

        public BraceDimensionHandler(DimOffsets offsets)
        {
            // Rejected here so no set is ever built without offsets; the parameterless constructor
            // keeps the default instance.
            if (offsets == null) throw new ArgumentNullException("offsets");

            _dimOffsets = offsets;
        }

        #endregion

        public void CreateDim1(SavedSetting settings, bool initializeDwgInput)
        {
            if (settings == null) throw new ArgumentNullException("settings");

            if (initializeDwgInput)
            {
                _dwgInput.InitializeInput();
            }

            var dim = new BraceDimensionSet1(settings, _dimOffsets);
            dim.Run(_dwgInput);
        }

        public void CreateDim2(SavedSetting settings, bool initializeDwgInput)
        {
            if (settings == null) throw new ArgumentNullException("settings");

            if (initializeDwgInput)
            {
                _dwgInput.InitializeInput();
            }

            var dim = new BraceDimensionSet2(settings, _dimOffsets);
            dim.Run(_dwgInput);
        }

        public void CreateDim3(SavedSetting settings, bool initializeDwgInput)
        {
            if (settings == null) throw new ArgumentNullException("settings");

            if (initializeDwgInput)
            {
                _dwgInput.InitializeInput();
            }

            var dim = new BraceDimensionSet3(settings, _dimOffsets);
            dim.Run(_dwgInput);
        }

        public void CreateDim4(SavedSetting settings, bool initializeDwgInput)
        {
            if (settings == null) throw new ArgumentNullException("settings");

            if (initializeDwgInput)
            {
                _dwgInput.InitializeInput();
            }

            var dim = new BraceDimensionSet4(settings, _dimOffsets);
            dim.Run(_dwgInput);
        }

        public void CreateAllDimensions(SavedSetting settings)
        {
            if (settings == null) throw new ArgumentNullException("settings");

            // The input is initialized once, then the sets run in the order 4, 1, 2, 3. Each
            // passes false so none of them reinitializes it.
            _dwgInput.InitializeInput();
            CreateDim4(settings, false);
            CreateDim1(settings, false);
            CreateDim2(settings, false);
            CreateDim3(settings, false);
        }

    }
}
