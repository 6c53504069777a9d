/*
 * Carries the user settings and the two picked drawing reinforcements into the cranking code, and
 * derives model data from them on demand. Most derived properties are lazy: the model
 * reinforcement is looked up by the drawing object's model identifier on first read, grade and
 * size are read from it as a SingleRebar or RebarGroup, and each non-null result is cached in a
 * field. RebarWithHook decides which pick is the hooked bar, so it and both reinforcements must be
 * set before any hooked, unhooked or model property is first read, because cached values are not
 * refreshed by later sets.
 */
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using cs_net_lib;
using Model = Tekla.Structures.Model.Model;
using Operation = Tekla.Structures.Model.Operations.Operation;
using SingleRebar = Tekla.Structures.Model.SingleRebar;

namespace CrankingOfOverlappingRebars {
    public class DataEntities {

        private double actualHookHeight;
        /// <summary>
        /// Set once ActualHookHeight has been computed; nothing clears it.
        /// </summary>
        private bool actualHookheightCounted;
        private double distanceTolerance;
        private string firstModelRebarGrade;
        private string firstModelRebarSize;
        private Reinforcement firstModelReinforcement;
        private ReinforcementBase firstReinforcement;
        private int formatLength;
        private double hookAngle;
        private double hookHeight;
        private CrackingConstants.HookingTypeTypes hookingType;
        private Model model;
        private string modelRebarWithHookGrade;
        private string modelRebarWithHookSize;
        private string modelRebarWithoutHookGrade;
        private string modelRebarWithoutHookSize;
        /// <summary>
        /// This field and the next are cached aliases of the first or second model bar, chosen by
        /// rebarWithHook on first read.
        /// </summary>
        private Reinforcement modelReinforcementWithHook;
        private Reinforcement modelReinforcementWithoutHook;
        private int parameterM;
        private int parameterN;
        private string postfixString;
        private int precisionLenght;
        private string prefixString;
        private CrackingConstants.RebarWithHookTypes rebarWithHook;
        /// <summary>
        /// This field and the next are the drawing-side counterparts, chosen the same way from the
        /// two picks.
        /// </summary>
        private ReinforcementBase reinforcementWithHook;
        private ReinforcementBase reinforcementWithoutHook;
        private string secondModelRebarGrade;
        private string secondModelRebarSize;
        private Reinforcement secondModelReinforcement;
        private ReinforcementBase secondReinforcement;
        private bool showCrankingLength;
        private double spaceBetweenRebars;
        private string textProperties;
        private int unitLenght;
        private CrackingConstants.VerticalDistanceType verticalDistanceType;
        /// <summary>
        /// Recomputed from firstReinforcement on each read of View; if firstReinforcement is null,
        /// the last stored value is returned.
        /// </summary>
        private View view;

        /// <summary>
        /// Computed once. Later changes to HookHeight, VerticalDistanceType or the bars do not
        /// affect it. CenterToCenter uses the hook height as given. OutToOut adds half of each
        /// bar's diameter, e.g. hook 50 with diameters 16 and 20 gives 50 + 8 + 10 = 68. Any other
        /// type leaves it at 0.
        /// </summary>
        public double ActualHookHeight {
            get {
                if (!actualHookheightCounted) {
                    if (verticalDistanceType == CrackingConstants.VerticalDistanceType.CenterToCenter) {
                        actualHookHeight = hookHeight;
                    } else if (verticalDistanceType == CrackingConstants.VerticalDistanceType.OutToOut) {
                        // Uses grade, size and the drawing representation of each bar, so this
                        // branch triggers the lazy model lookups for both picks.
                        var diameter = Tools.GetRebarActualDiameter(FirstModelRebarGrade, FirstModelRebarSize,
                            FirstReinforcement.Attributes.ReinforcementRepresentation);
                        diameter *= 0.5;
                        var otherDiameter = Tools.GetRebarActualDiameter(SecondModelRebarGrade, SecondModelRebarSize,
                            SecondReinforcement.Attributes.ReinforcementRepresentation);
                        otherDiameter *= 0.5;
                        actualHookHeight = hookHeight + diameter + otherDiameter;
                    }
                    actualHookheightCounted = true;
                }
                return actualHookHeight;
            }
        }

        public double DistanceTolerance {
            get {
                return distanceTolerance;
            }
            set {
                distanceTolerance = value;
            }
        }

        /// <summary>
        /// Null when the model bar was not found or is neither a SingleRebar nor a RebarGroup;
        /// since only a non-null value is cached, the lookup repeats on the next read. The size
        /// getter and the second, hooked and unhooked grade and size getters follow the same
        /// pattern.
        /// </summary>
        public string FirstModelRebarGrade {
            get {
                if (firstModelRebarGrade == null) {
                    var item = FirstModelReinforcement as SingleRebar;
                    var group = FirstModelReinforcement as RebarGroup;
                    if (item != null) {
                        firstModelRebarGrade = item.Grade;
                    } else if (group != null) {
                        firstModelRebarGrade = group.Grade;
                    }
                }
                return firstModelRebarGrade;
            }
        }

        public string FirstModelRebarSize {
            get {
                if (firstModelRebarSize == null) {
                    var item = FirstModelReinforcement as SingleRebar;
                    var group = FirstModelReinforcement as RebarGroup;
                    if (item != null) {
                        firstModelRebarSize = item.Size;
                    } else if (group != null) {
                        firstModelRebarSize = group.Size;
                    }
                }
                return firstModelRebarSize;
            }
        }

        /// <summary>
        /// Looks up the model object through the pick's ModelIdentifier and loads its data with
        /// Select. If firstReinforcement is null or the object found is not a Reinforcement, the
        /// null access throws, the catch absorbs it and null is returned; the lookup is then tried
        /// again on the next read.
        /// </summary>
        public Reinforcement FirstModelReinforcement {
            get {
                if (firstModelReinforcement == null) {
                    try {
                        Identifier id = firstReinforcement.ModelIdentifier;
                        firstModelReinforcement = Model.SelectModelObject(id) as Reinforcement;
                        firstModelReinforcement.Select();
                    } catch {

                    }                    
                }

                return firstModelReinforcement;
            }
        }

        /// <summary>
        /// Normal is the fallback when the pick is neither a ReinforcementSingle nor a
        /// ReinforcementGroup; this value is read anew each time, not cached.
        /// </summary>
        public ReinforcementBase.StraightEndSymbolTypes FirstRebarStraightEndSymbolType {
            get {
                var result = ReinforcementBase.StraightEndSymbolTypes.Normal;
                var item = FirstReinforcement as ReinforcementSingle;
                var group = FirstReinforcement as ReinforcementGroup;
                if (item != null) {
                    result = item.Attributes.StraightEndSymbolType;
                } else if (group != null) {
                    result = group.Attributes.StraightEndSymbolType;
                }
                return result;
            }
        }

        public ReinforcementBase FirstReinforcement {
            get {
                return firstReinforcement;
            }
            set {
                firstReinforcement = value;
            }
        }

        /// <summary>
        /// The three cranking-length format values are stored as ints exactly as copied from the
        /// plugin settings; no conversion happens here.
        /// </summary>
        public int FormatCrankingLength {
            get {
                return formatLength;
            }
            set {
                formatLength = value;
            }
        }

        public double HookAngle {
            get {
                return hookAngle;
            }
            set {
                hookAngle = value;
            }
        }

        /// <summary>
        /// Write-only; the value is used only by ActualHookHeight, and only if set before that
        /// property's first read.
        /// </summary>
        public double HookHeight {
            set {
                hookHeight = value;
            }
        }

        public CrackingConstants.HookingTypeTypes HookingType {
            get {
                return hookingType;
            }
            set {
                hookingType = value;
            }
        }

        /// <summary>
        /// One Model instance per DataEntities, created on first access and shared by both model
        /// lookups.
        /// </summary>
        public Model Model {
            get {
                if (model == null) {
                    model = new Model();
                }
                return model;
            }
        }

        /// <summary>
        /// Reads grade from whichever model bar RebarWithHook marks as hooked, so it depends on
        /// ModelReinforcementWithHook being resolvable.
        /// </summary>
        public string ModelRebarWithHookGrade {
            get {
                if (modelRebarWithHookGrade == null) {
                    var item = ModelReinforcementWithHook as SingleRebar;
                    var group = ModelReinforcementWithHook as RebarGroup;
                    if (item != null) {
                        modelRebarWithHookGrade = item.Grade;
                    } else if (group != null) {
                        modelRebarWithHookGrade = group.Grade;
                    }
                }
                return modelRebarWithHookGrade;
            }
        }

        public string ModelRebarWithHookSize {
            get {
                if (modelRebarWithHookSize == null) {
                    var item = ModelReinforcementWithHook as SingleRebar;
                    var group = ModelReinforcementWithHook as RebarGroup;
                    if (item != null) {
                        modelRebarWithHookSize = item.Size;
                    } else if (group != null) {
                        modelRebarWithHookSize = group.Size;
                    }
                }
                return modelRebarWithHookSize;
            }
        }

        public string ModelRebarWithoutHookGrade {
            get {
                if (modelRebarWithoutHookGrade == null) {
                    var item = ModelReinforcementWithoutHook as SingleRebar;
                    var group = ModelReinforcementWithoutHook as RebarGroup;
                    if (item != null) {
                        modelRebarWithoutHookGrade = item.Grade;
                    } else if (group != null) {
                        modelRebarWithoutHookGrade = group.Grade;
                    }
                }
                return modelRebarWithoutHookGrade;
            }
        }

        public string ModelRebarWithoutHookSize {
            get {
                if (modelRebarWithoutHookSize == null) {
                    var item = ModelReinforcementWithoutHook as SingleRebar;
                    var group = ModelReinforcementWithoutHook as RebarGroup;
                    if (item != null) {
                        modelRebarWithoutHookSize = item.Size;
                    } else if (group != null) {
                        modelRebarWithoutHookSize = group.Size;
                    }
                }
                return modelRebarWithoutHookSize;
            }
        }

        /// <summary>
        /// HookAtFirst picks the first model bar; every other RebarWithHook value picks the second.
        /// Once a non-null bar is cached, changing RebarWithHook has no effect.
        /// </summary>
        public Reinforcement ModelReinforcementWithHook {
            get {
                if (modelReinforcementWithHook == null) {
                    if (rebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtFirst) {
                        modelReinforcementWithHook = FirstModelReinforcement;
                    } else {
                        modelReinforcementWithHook = SecondModelReinforcement;
                    }
                }
                return modelReinforcementWithHook;
            }
        }

        /// <summary>
        /// Mirror of ModelReinforcementWithHook: HookAtFirst gives the second model bar, any other
        /// value the first.
        /// </summary>
        public Reinforcement ModelReinforcementWithoutHook {
            get {
                if (modelReinforcementWithoutHook == null) {
                    if (rebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtFirst) {
                        modelReinforcementWithoutHook = SecondModelReinforcement;
                    } else {
                        modelReinforcementWithoutHook = FirstModelReinforcement;
                    }
                }
                return modelReinforcementWithoutHook;
            }
        }

        public int ParameterM {
            get {
                return parameterM;
            }
            set {
                parameterM = value;
            }
        }

        public int ParameterN {
            get {
                return parameterN;
            }
            set {
                parameterN = value;
            }
        }

        public string PostfixString {
            get {
                return postfixString;
            }
            set {
                postfixString = value;
            }
        }

        public int PrecisionCrankingLength {
            get {
                return precisionLenght;
            }
            set {
                precisionLenght = value;
            }
        }

        public string PrefixString {
            get {
                return prefixString;
            }
            set {
                prefixString = value;
            }
        }

        public CrackingConstants.RebarWithHookTypes RebarWithHook {
            get {
                return rebarWithHook;
            }
            set {
                rebarWithHook = value;
            }
        }

        /// <summary>
        /// Reads the backing fields directly, so no model lookup is triggered. Example: with
        /// RebarWithHook not HookAtFirst, the second pick is the hooked one and
        /// ReinforcementWithoutHook returns the first.
        /// </summary>
        public ReinforcementBase ReinforcementWithHook {
            get {
                if (reinforcementWithHook == null) {
                    if (rebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtFirst) {
                        reinforcementWithHook = firstReinforcement;
                    } else {
                        reinforcementWithHook = secondReinforcement;
                    }
                }
                return reinforcementWithHook;
            }
        }

        public ReinforcementBase ReinforcementWithoutHook {
            get {
                if (reinforcementWithoutHook == null) {
                    if (rebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtFirst) {
                        reinforcementWithoutHook = secondReinforcement;
                    } else {
                        reinforcementWithoutHook = firstReinforcement;
                    }
                }
                return reinforcementWithoutHook;
            }
        }

        public string SecondModelRebarGrade {
            get {
                if (secondModelRebarGrade == null) {
                    var item = SecondModelReinforcement as SingleRebar;
                    var group = SecondModelReinforcement as RebarGroup;
                    if (item != null) {
                        secondModelRebarGrade = item.Grade;
                    } else if (group != null) {
                        secondModelRebarGrade = group.Grade;
                    }
                }
                return secondModelRebarGrade;
            }
        }

        public string SecondModelRebarSize {
            get {
                if (secondModelRebarSize == null) {
                    var item = SecondModelReinforcement as SingleRebar;
                    var group = SecondModelReinforcement as RebarGroup;
                    if (item != null) {
                        secondModelRebarSize = item.Size;
                    } else if (group != null) {
                        secondModelRebarSize = group.Size;
                    }
                }
                return secondModelRebarSize;
            }
        }

        /// <summary>
        /// Same lookup, catch and retry behavior as FirstModelReinforcement, applied to the second
        /// pick.
        /// </summary>
        public Reinforcement SecondModelReinforcement {
            get {
                if (secondModelReinforcement == null) {
                    try {
                        Identifier id = secondReinforcement.ModelIdentifier;
                        secondModelReinforcement = Model.SelectModelObject(id) as Reinforcement;
                        secondModelReinforcement.Select();
                    } catch {

                    }                    
                }
                return secondModelReinforcement;
            }
        }

        /// <summary>
        /// Same fallback to Normal as the first-bar version, read from the second pick.
        /// </summary>
        public ReinforcementBase.StraightEndSymbolTypes SecondRebarStraightEndSymbolType {
            get {
                var result = ReinforcementBase.StraightEndSymbolTypes.Normal;
                var item = SecondReinforcement as ReinforcementSingle;
                var group = SecondReinforcement as ReinforcementGroup;
                if (item != null) {
                    result = item.Attributes.StraightEndSymbolType;
                } else if (group != null) {
                    result = group.Attributes.StraightEndSymbolType;
                }
                return result;
            }
        }

        public ReinforcementBase SecondReinforcement {
            get {
                return secondReinforcement;
            }
            set {
                secondReinforcement = value;
            }
        }

        public bool ShowCrankingLength {
            get {
                return showCrankingLength;
            }
            set {
                showCrankingLength = value;
            }
        }

        public double SpaceBetweenRebars {
            get {
                return spaceBetweenRebars;
            }
            set {
                spaceBetweenRebars = value;
            }
        }

        public string TextProperties {
            get {
                return textProperties;
            }
            set {
                textProperties = value;
            }
        }

        public int UnitCrankingLength {
            get {
                return unitLenght;
            }
            set {
                unitLenght = value;
            }
        }

        public CrackingConstants.VerticalDistanceType VerticalDistanceType {
            get {
                return verticalDistanceType;
            }
            set {
                verticalDistanceType = value;
            }
        }

        /// <summary>
        /// The view comes from the first pick only; the second pick's view is not consulted, and a
        /// ViewBase that is not a View gives null.
        /// </summary>
        public View View {
            get {
                if (firstReinforcement != null) {
                    view = firstReinforcement.GetView() as View;
                }
                return view;
            }
        }
    }
}
