/*
 * Holds the old and new state of one structural member and decides which differences should be
 * applied. The compared values are the point list, profile, material, name, rotation, plane,
 * depth, the three offsets, and named user attributes. Each value has a Changed property that
 * compares old against new, some within a tolerance. Each value also has an Update flag, true
 * until SetUpdateStatus clears it, and HasAccepted* requires both. GetUpdateStatus turns a value
 * kind into Update, Ignore or ForcedIgnore. In section-size-and-grade mode every kind except
 * Profile and Material is forced to ignore. Both old and new values should be assigned before any
 * Changed, HasAccepted* or HasChanges result is read.
 */
namespace NeutralFileIO.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;
    using Tekla.Structures.Model.UI;
    using Point=Tekla.Structures.Geometry3d.Point;

    /// <summary>
    /// A fresh instance has Status New, ObjectType Beam, empty strings, null point lists, and every
    /// update and ok flag set to true. So until a flag is cleared, every difference the Changed
    /// properties detect also counts as accepted.
    /// </summary>
    public class MemberComparison
    {
        /// <summary>
        /// User attributes keyed by name with the default case-sensitive ordinal string comparer.
        /// Entries are created on first use by either private setter, so an old value and a new
        /// value with the same name share one entry.
        /// </summary>
        private readonly Dictionary<string, UserArributesComparison> userArributes
            = new Dictionary<string, UserArributesComparison>();

        /// <summary>
        /// Elements are compared by CoordsChanged as Point or ContourPoint objects;
        /// SetNewBeamCoords fills it with exactly two points.
        /// </summary>
        private ArrayList newCoordList;
        /// <summary>
        /// Each new* field below pairs with an old* field further down, and the matching Changed
        /// property compares the two.
        /// </summary>
        private Position.DepthEnum newDepth;
        private double newDepthOffset;
        private Position.PlaneEnum newPlane;
        private double newPlaneOffset;
        private double newRotationOffset;
        private ArrayList oldCoordList;
        private Position.DepthEnum oldDepth;
        private double oldDepthOffset;
        private Position.PlaneEnum oldPlane;
        private double oldPlaneOffset;
        private double oldRotationOffset;
        private ObjectTypeEnum objectType = ObjectTypeEnum.Beam;
        private string newMaterial = string.Empty;
        private string newName = string.Empty;
        private string newProfile = string.Empty;
        private string newRotation = string.Empty;
        private bool okToCreate = true;
        private bool okToDelete = true;
        private string oldMaterial = string.Empty;
        private string oldName = string.Empty;
        private string oldProfile = string.Empty;
        private string oldRotation = string.Empty;
        private ObjectStatusEnum status = ObjectStatusEnum.New;
        /// <summary>
        /// Update flags record whether the user accepts the change to each value. The HasAccepted*
        /// properties and the Get*UpdateStatus methods read them, and SetUpdateStatus and
        /// SetPositionValueUpdateStatus write them.
        /// </summary>
        private bool updateCoords = true;
        private bool updateDepth = true;
        private bool updateDepthOffset = true;
        private bool updateMaterial = true;
        private bool updateName = true;
        private bool updatePlane = true;
        private bool updatePlaneOffset = true;
        private bool updateProfile = true;
        private bool updateRotation = true;
        private bool updateRotationOffset = true;
        /// <summary>
        /// Kept in upper case by the Uuid setter and upper-cased again on every read.
        /// </summary>
        private string uuid = string.Empty;

        #region Enumerators
        public enum ObjectStatusEnum
        {
            NotInFile,
            New,
            Updated,
            Deleted,
            Unchanged
        }

        public enum ObjectTypeEnum
        {
            Wall,
            Beam,
            Polybeam,
            Contourplate,
            Slab
        }

        /// <summary>
        /// The shown status methods return Update when the value's flag is set and Ignore when it
        /// is cleared. They return ForcedIgnore when the caller restricts the run to section size
        /// and grade, whatever the flag says.
        /// </summary>
        public enum UpdateStatus
        {
            Ignore,
            Update,
            ForcedIgnore,
            ForcedUpdate
        }

        /// <summary>
        /// Six of these kinds are routed through the *PositionValue* methods, and Coordinates,
        /// Profile, Name and Material are handled one by one. Unknown and All match no case
        /// anywhere: GetUpdateStatus returns Update, HasValueChanged returns false, and
        /// SetUpdateStatus changes nothing.
        /// </summary>
        public enum UpdateableValues
        {
            Unknown,
            Coordinates,
            Profile,
            Rotation,
            RotationOffset,
            Plane,
            PlaneOffset,
            Depth,
            DepthOffset,
            Name,
            Material,
            All
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each HasAccepted* property is true only when the value differs and its update flag is
        /// still set. For example, a changed material with UpdateMaterial cleared gives false.
        /// </summary>
        public bool HasAcceptedMaterialChanges
        {
            get
            {
                return MaterialChanged && UpdateMaterial;
            }
        }

        public bool HasAcceptedNameChanges
        {
            get
            {
                return NameChanged && UpdateName;
            }
        }

        public bool HasAcceptedProfileChanges
        {
            get
            {
                return ProfileChanged && UpdateProfile;
            }
        }

        public bool HasAcceptedCoordsChanges 
        {
            get
            {
                return CoordsChanged && UpdateCoords;
            }
        }

        public bool HasAcceptedPlaneChanges 
        {
            get
            {
                return PlaneChanged && UpdatePlane;
            }
        }

        public bool HasAcceptedPlaneOffsetChanges
        {
            get
            {
                return PlaneOffsetChanged && UpdatePlaneOffset;
            }
        }

        public bool HasAcceptedDepthOffsetChanges 
        {
            get
            {
                return DepthOffsetChanged && UpdateDepthOffset;
            }
        }

        public bool HasAcceptedDepthChanges 
        {
            get
            {
                return DepthChanged && UpdateDepth;
            }
        }

        public bool HasAcceptedRotationOffsetChanges 
        {
            get
            {
                return RotationOffsetChanged && UpdateRotationOffset;
            }
        }

        public bool HasAcceptedRotationChanges 
        {
            get
            {
                return RotationChanged && UpdateRotation;
            }
        }

        public bool CoordsChanged 
        {
            get
            {
                bool changed = false;

                // A missing list on either side, or a different number of points, is a change
                // without looking at the points. Two empty lists skip the loop and count as
                // unchanged.
                if (OldCoordList == null || NewCoordList == null || OldCoordList.Count != NewCoordList.Count)
                {
                    changed = true;
                }
                else
                {
                    for (int i = 0; i < OldCoordList.Count; i++)
                    {
                        // Points are matched strictly by position, so the same points in a
                        // different order count as a change.
                        int newIndex = i;
                        // ContourPoint pairs are tested first so that their chamfers are also
                        // compared. Because ContourPoint derives from Point, a pair where only one
                        // side is a ContourPoint falls to the Point branch and is compared on X, Y
                        // and Z only.
                        if (OldCoordList[i] is ContourPoint && NewCoordList[newIndex] is ContourPoint)
                        {
                            changed = ContourPointChanged(i, newIndex);
                        }
                        else if (OldCoordList[i] is Point && NewCoordList[newIndex] is Point)
                        {
                            changed = PointChanged(i, newIndex);
                        }
                        else
                        {
                            // Elements that are neither both ContourPoint nor both Point, for
                            // example an unexpected object type in the list, are treated as a
                            // change.
                            changed = true;
                        }

                        // Stops at the first differing point, because one difference is enough to
                        // report the list as changed.
                        if (changed)
                        {
                            break;
                        }
                    }
                }

                return changed;
            }
        }

        public bool Deleted {get; set;}

        public bool DepthChanged 
        {
            get
            {
                return OldDepth != NewDepth;
            }
        }

        public bool DepthOffsetChanged
        {
            get
            {
                // Offsets count as changed only beyond 0.1. For example, old 10.0 and new 10.05
                // differ by 0.05 and count as unchanged, while new 10.2 counts as changed.
                return Math.Abs(oldDepthOffset - newDepthOffset) > 0.1;
            }
        }

        public int Id {get; set;}

        public bool IsPartOfTwin { get; set; }

        public bool MaterialChanged
        {
            get
            {
                // The ordinal comparison is case-sensitive, so "S355" against "s355" is a change.
                // A null against an empty string also compares as different.
                return string.CompareOrdinal(NewMaterial, OldMaterial) != 0;
            }
        }

        public bool NameChanged
        {
            get
            {
                return string.CompareOrdinal(OldName, NewName) != 0;
            }
        }
        
        public ArrayList NewCoordList
        {
            get 
            { 
                return newCoordList; 
            }
            set
            {
                newCoordList = value;
            }
        }

        public Position.DepthEnum NewDepth
        {
            get
            {
                return newDepth;
            }
            set
            {
                newDepth = value;
            }
        }

        public double NewDepthOffset 
        {
            get 
            { 
                return newDepthOffset; 
            }
            set
            {
                newDepthOffset = value;
            }
        }
        
        public string NewMaterial 
        {
            get
            {
                return newMaterial;
            }
            set
            {
                newMaterial = value;
            }
        }
        
        public string NewName 
        {
            get
            {
                return newName;
            }
            set
            {
                newName = value;
            }
        }

        // Read only
        public bool NewPart 
        {
            get 
            {
                // True only while Status is New, which is also the default for a new instance.
                return Status == ObjectStatusEnum.New;  
            }
        }
        
        public Position.PlaneEnum NewPlane 
        {
            get
            {
                return newPlane;
            }
            set
            {
                newPlane = value;
            }
        }

        public double NewPlaneOffset 
        {
            get 
            { 
                return newPlaneOffset; 
            }
            set
            {
                newPlaneOffset = value;
            }
        }
        
        public string NewProfile 
        {
            get
            {
                return newProfile;
            }
            set
            {
                newProfile = value;
            }
        }
        
        public string NewRotation 
        {
            get
            {
                return newRotation;
            }
            set
            {
                newRotation = value;
            }
        }

        public double NewRotationOffset 
        {
            get 
            { 
                return newRotationOffset; 
            }
            set
            {
                newRotationOffset = value;
            }
        }
        
        public ObjectTypeEnum ObjectType 
        {
            get
            {
                return objectType; 
            }
            set
            {
                objectType = value;
            }
        }
        
        public bool OkToCreate 
        {
            get 
            { 
                return okToCreate; 
            }
            set
            {
                okToCreate = value;
            }
        }
        
        public bool OkToDelete 
        {
            get
            {
                return okToDelete; 
            }
            set
            {
                okToDelete = value;
            }
        }

        public ArrayList OldCoordList
        {
            get 
            { 
                return oldCoordList; 
            }
            set
            {
                oldCoordList = value;
            }
        }
        
        public Position.DepthEnum OldDepth
        {
            get
            {
                return oldDepth;
            }
            set
            {
                oldDepth = value;
            }
        }
        
        public double OldDepthOffset
        {
            get
            {
                return oldDepthOffset;
            }
            set
            {
                oldDepthOffset = value;
            }
        }
        
        public string OldMaterial
        {
            get
            {
                return oldMaterial;
            }
            set
            {
                oldMaterial = value;
            }
        }
        
        public string OldName
        {
            get
            {
                return oldName;
            }
            set
            {
                oldName = value;
            }
        }
        
        public Position.PlaneEnum OldPlane
        {
            get
            {
                return oldPlane;
            }
            set
            {
                oldPlane = value;
            }
        }

        public double OldPlaneOffset 
        {
            get 
            { 
                return oldPlaneOffset; 
            }
            set
            {
                oldPlaneOffset = value;
            }
        }
        
        public string OldProfile
        {
            get
            {
                return oldProfile;
            }
            set
            {
                oldProfile = value;
            }
        }
        
        public string OldRotation
        {
            get
            {
                return oldRotation;
            }
            set
            {
                oldRotation = value;
            }
        }

        public double OldRotationOffset 
        {
            get 
            { 
                return oldRotationOffset; 
            }
            set
            {
                oldRotationOffset = value;
            }
        }
        
        public bool PlaneChanged 
        {
            get
            {
                return oldPlane != newPlane;
            }
        }

        public bool PlaneOffsetChanged
        {
            get
            {
                // Uses the same 0.1 tolerance as DepthOffsetChanged.
                return Math.Abs(oldPlaneOffset - newPlaneOffset) > 0.1;
            }
        }

        public bool ProfileChanged 
        {
            get
            {
                return string.CompareOrdinal(oldProfile, newProfile) != 0;
            }
        }

        public bool RotationChanged 
        {
            get
            {
                // Rotation is compared as text, not as a number, so "0" against "0.0" reports a
                // change.
                return string.CompareOrdinal(oldRotation, newRotation) != 0;
            }
        }

        public bool RotationOffsetChanged
        {
            get
            {
                // Tolerance here is 0.001, much tighter than the other offsets. For example,
                // 0.0005 apart is unchanged and 0.002 apart is changed.
                return Math.Abs(oldRotationOffset - newRotationOffset) > 0.001;
            }
        }
        
        public ObjectStatusEnum Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
        
        public string Uuid 
        {
            get 
            { 
                // Upper-casing on both set and get makes case differences in identifiers
                // disappear. The setter calls ToUpper on the value, so a null value throws
                // NullReferenceException.
                return uuid.ToUpper(); 
            }
            set 
            { 
                uuid = value.ToUpper();
            }
        }

        public bool UpdateCoords
        {
            get
            {
                return updateCoords; 
            }
            set
            {
                updateCoords = value;
            }
        }
        
        public bool UpdateDepth
        {
            get
            {
                return updateDepth; 
            }
            set
            {
                updateDepth = value;
            }
        }
        
        public bool UpdateDepthOffset
        {
            get
            {
                return updateDepthOffset; 
            }
            set
            {
                updateDepthOffset = value;
            }
        }

        public bool UpdateMaterial
        {
            get
            {
                return updateMaterial; 
            }
            set
            {
                updateMaterial = value;
            }
        }

        public bool UpdateName
        {
            get
            {
                return updateName; 
            }
            set
            {
                updateName = value;
            }
        }
        
        public bool UpdatePlane
        {
            get
            {
                return updatePlane; 
            }
            set
            {
                updatePlane = value;
            }
        }
        
        public bool UpdatePlaneOffset
        {
            get
            {
                return updatePlaneOffset; 
            }
            set
            {
                updatePlaneOffset = value;
            }
        }

        public bool UpdateProfile
        {
            get
            {
                return this.updateProfile; 
            }
            set
            {
                updateProfile = value;
            }
        }
        
        public bool UpdateRotation
        {
            get
            {
                return updateRotation; 
            }
            set
            {
                updateRotation = value;
            }
        }
        
        public bool UpdateRotationOffset
        {
            get
            {
                return updateRotationOffset; 
            }
            set
            {
                updateRotationOffset = value;
            }
        }
        #endregion

        /// <summary>
        /// Coordinates is not included, even though it describes geometry, so it goes through the
        /// general switch in callers.
        /// </summary>
        public static bool IsPositionValue(UpdateableValues type) 
        {
            return type == UpdateableValues.Depth ||
                   type == UpdateableValues.DepthOffset ||
                   type == UpdateableValues.Plane ||
                   type == UpdateableValues.PlaneOffset ||
                   type == UpdateableValues.Rotation ||
                   type == UpdateableValues.RotationOffset;
        }

        #region Methods
        /// <summary>
        /// An attribute name that was never set returns false rather than throwing.
        /// </summary>
        public bool AttributeChange(string name)
        {
            bool attributesChanged = false;

            if (userArributes.ContainsKey(name))
            {
                attributesChanged = this.userArributes[name].Changed();
            }

            return attributesChanged;
        }

        /// <summary>
        /// Position kinds are delegated before the switch. In the switch, Coordinates and Name
        /// honour sectionSizeAndGradeOnly, while Material and Profile depend only on their flags.
        /// For example, with sectionSizeAndGradeOnly true and UpdateProfile true, Profile gives
        /// Update while Name gives ForcedIgnore.
        /// </summary>
        public MemberComparison.UpdateStatus GetUpdateStatus(MemberComparison.UpdateableValues type, bool sectionSizeAndGradeOnly)
        {
            MemberComparison.UpdateStatus status = MemberComparison.UpdateStatus.Update;
            if (IsPositionValue(type))
            {
                return GetPositionValueUpdateStatus(type, sectionSizeAndGradeOnly);
            }

            switch (type)
            {
                case MemberComparison.UpdateableValues.Coordinates:
                status = GetCoordinatesUpdateStatus(sectionSizeAndGradeOnly);
                    break;
                case MemberComparison.UpdateableValues.Material:
                    status = GetMaterialUpdateStatus();
                    break;
                case MemberComparison.UpdateableValues.Profile:
                    status = GetProfileUpdateStatus();
                    break;
                case MemberComparison.UpdateableValues.Name:
                    status = GetNameUpdateStatus(sectionSizeAndGradeOnly);
                    break;
            }

            return status;
        }

        public MemberComparison.UpdateStatus GetPositionValueUpdateStatus(MemberComparison.UpdateableValues type, bool sectionSizeAndGradeOnly) 
        {
            // Non-position kinds passed here directly fall through the switch and return Update.
            MemberComparison.UpdateStatus status = MemberComparison.UpdateStatus.Update;
            switch (type)
            {
                case MemberComparison.UpdateableValues.Depth:
                    status = GetDepthUpdateStatus(sectionSizeAndGradeOnly);
                    break;
                case MemberComparison.UpdateableValues.DepthOffset:
                    status = GetDepthOffsetUpdateStatus(sectionSizeAndGradeOnly);
                    break;
                case MemberComparison.UpdateableValues.Plane:
                    status = this.GetPlaneUpdateStatus(sectionSizeAndGradeOnly);
                    break;
                case MemberComparison.UpdateableValues.PlaneOffset:
                    status = GetPlaneOffsetUpdateStatus(sectionSizeAndGradeOnly);
                    break;
                case MemberComparison.UpdateableValues.Rotation:
                    status = GetRotationUpdateStatus(sectionSizeAndGradeOnly);
                    break;
                case MemberComparison.UpdateableValues.RotationOffset:
                    status = GetRotationOffsetUpdateStatus(sectionSizeAndGradeOnly);
                    break;
            }
            return status;
        }

        /// <summary>
        /// In section-and-grade mode only profile and material count, matching GetUpdateStatus,
        /// which forces every other kind to ignore in that mode. User attributes are never part of
        /// this result; UserAttributesChanged reports them.
        /// </summary>
        public bool HasAcceptedChanges(bool updateSectionAndGrade) 
        {
            bool acceptedChange;
            if (updateSectionAndGrade)
            {
                acceptedChange = HasAcceptedProfileChanges || HasAcceptedMaterialChanges;
            }
            else
            {
                // Each later term is combined with ||, so once one accepted change is found the
                // remaining properties are not evaluated.
                acceptedChange = HasAcceptedPositionChanges();
                acceptedChange = acceptedChange || HasAcceptedCoordsChanges;
                acceptedChange = acceptedChange || HasAcceptedProfileChanges;
                acceptedChange = acceptedChange || HasAcceptedNameChanges;
                acceptedChange = acceptedChange || HasAcceptedMaterialChanges;
            }

            return acceptedChange;
        }

        public bool HasAcceptedPositionChanges() 
        {
            bool status = HasAcceptedRotationChanges;
            status = status || HasAcceptedRotationOffsetChanges;
            status = status || HasAcceptedDepthChanges;
            status = status || HasAcceptedDepthOffsetChanges;
            status = status || HasAcceptedPlaneOffsetChanges;
            status = status || this.HasAcceptedPlaneChanges;
            return status;
        }

        /// <summary>
        /// Reports raw differences whatever the update flags say, and leaves out user attributes.
        /// </summary>
        public bool HasChanges()
        {
            var changed = CoordsChanged ||
                          ProfileChanged ||
                          RotationChanged ||
                          RotationOffsetChanged ||
                          DepthChanged ||
                          DepthOffsetChanged ||
                          PlaneOffsetChanged ||
                          PlaneChanged ||
                          NameChanged ||
                          MaterialChanged;
            return changed;
        }

        /// <summary>
        /// Any non-position kind reaches no case and returns false.
        /// </summary>
        public bool HasPositionValueChanged(MemberComparison.UpdateableValues type) 
        {
            bool status = false;
            switch (type)
            {
                case MemberComparison.UpdateableValues.Depth:
                    status = DepthChanged;
                    break;
                case MemberComparison.UpdateableValues.DepthOffset:
                    status = DepthOffsetChanged;
                    break;
                case MemberComparison.UpdateableValues.Plane:
                    status = PlaneChanged;
                    break;
                case MemberComparison.UpdateableValues.PlaneOffset:
                    status = PlaneOffsetChanged;
                    break;
                case MemberComparison.UpdateableValues.Rotation:
                    status = RotationChanged;
                    break;
                case MemberComparison.UpdateableValues.RotationOffset:
                    status = RotationOffsetChanged;
                    break;
            }
            return status;
        }

        /// <summary>
        /// Unknown and All return false because neither the position check nor the switch matches
        /// them.
        /// </summary>
        public bool HasValueChanged(MemberComparison.UpdateableValues type) 
        {
            bool status = false;
            if (IsPositionValue(type))
            {
                status = HasPositionValueChanged(type);
            }
            else
            {
                switch (type)
                {
                    case MemberComparison.UpdateableValues.Coordinates:
                        status = CoordsChanged;
                        break;
                    case MemberComparison.UpdateableValues.Material:
                        status = MaterialChanged;
                        break;
                    case MemberComparison.UpdateableValues.Name:
                        status = NameChanged;
                        break;
                    case MemberComparison.UpdateableValues.Profile:
                        status = ProfileChanged;
                        break;
                }
            }
            return status;
        }

        /// <summary>
        /// A name that was never set through SetUserAttribute is ignored without error.
        /// </summary>
        public void SetAttributeUpdateFlag(string name, bool update)
        {
            if (userArributes.ContainsKey(name))
            {
                userArributes[name].Update = update;
            }
        }

        /// <summary>
        /// Both lists are replaced with fresh two-element lists, with old points 1 and new points
        /// 2, which makes a later CoordsChanged compare start with start and end with end.
        /// </summary>
        public void SetBeamCoords(Point startPoint1,
                                  Point endPoint1,
                                  Point startPoint2,
                                  Point endPoint2)
        {
            SetOldBeamCoords(startPoint1, endPoint1);
            SetNewBeamCoords(startPoint2, endPoint2);
        }

        /// <summary>
        /// Replaces the whole list, so any points previously held in NewCoordList are discarded.
        /// </summary>
        public void SetNewBeamCoords(Point startPoint2, Point endPoint2) 
        {
            this.newCoordList = new ArrayList {startPoint2, endPoint2};
        }

        public void SetOldBeamCoords(Point startPoint1, Point endPoint1) 
        {
            this.OldCoordList = new ArrayList
                                    {
                                        startPoint1, 
                                        endPoint1
                                    };
        }

        /// <summary>
        /// Position kinds are handed to SetPositionValueUpdateStatus. Any exception raised inside
        /// is caught and dropped, so the caller gets no signal.
        /// </summary>
        public void SetUpdateStatus(MemberComparison.UpdateableValues type, bool newStatus) 
        {
            try
            {
                if (MemberComparison.IsPositionValue(type))
                {
                    SetPositionValueUpdateStatus(type, newStatus);
                    return;
                }

                switch (type)
                {
                    case MemberComparison.UpdateableValues.Coordinates:
                        this.UpdateCoords = newStatus;
                        break;
                    case MemberComparison.UpdateableValues.Material:
                        UpdateMaterial = newStatus;
                        break;
                    case MemberComparison.UpdateableValues.Name:
                        UpdateName = newStatus;
                        break;
                    case MemberComparison.UpdateableValues.Profile:
                        UpdateProfile = newStatus;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        public void SetPositionValueUpdateStatus(MemberComparison.UpdateableValues type, bool newStatus) 
        {
            try
            {
                switch (type)
                {
                    case MemberComparison.UpdateableValues.Depth:
                        UpdateDepth = newStatus;
                        break;
                    case MemberComparison.UpdateableValues.DepthOffset:
                        UpdateDepthOffset = newStatus;
                        break;
                    case MemberComparison.UpdateableValues.Plane:
                        UpdatePlane = newStatus;
                        break;
                    case MemberComparison.UpdateableValues.PlaneOffset:
                        updatePlaneOffset = newStatus;
                        break;
                    case MemberComparison.UpdateableValues.Rotation:
                        UpdateRotation = newStatus;
                        break;
                    case MemberComparison.UpdateableValues.RotationOffset:
                        UpdateRotationOffset = newStatus;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The new value is stored first, which creates the entry if the name is unknown. The old
        /// value then lands in that same entry, so one call leaves a single entry holding both
        /// values.
        /// </summary>
        public void SetUserAttribute(string name, string newValue, string oldValue)
        {
            this.SetUserAttributeNewValue(name, newValue);
            this.SetUserAttributeOldValue(name, oldValue);
        }

        /// <summary>
        /// Returns at the first entry that reports a change; an empty attribute set gives false.
        /// </summary>
        public bool UserAttributesChanged()
        {
            bool hasChanged = false;

            foreach (KeyValuePair<string, UserArributesComparison> item in this.userArributes)
            {
                if (item.Value.Changed())
                {
                    hasChanged = true;
                    break;
                }
            }

            return hasChanged;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overwrites only NewValue on an existing entry, leaving its OldValue as it was.
        /// </summary>
        private void SetUserAttributeNewValue(string name, string newValue) 
        {
            if (this.userArributes.ContainsKey(name))
            {
                this.userArributes[name].NewValue = newValue;
                return;
            }

            userArributes.Add(name, new UserArributesComparison(name) {NewValue = newValue});
        }

        /// <summary>
        /// Mirror of SetUserAttributeNewValue for the old side: it touches OldValue only.
        /// </summary>
        private void SetUserAttributeOldValue(string name, string oldValue) 
        {
            if (this.userArributes.ContainsKey(name))
            {
                this.userArributes[name].OldValue = oldValue;
                return;
            }

            userArributes.Add(name, new UserArributesComparison(name) {OldValue = oldValue});
        }

        /// <summary>
        /// Each axis may differ by up to 1.01 before the point counts as moved. For example, X 100
        /// against 101 is a difference of 1 and stays unchanged, while 100 against 101.5 is
        /// changed. Mismatched element types return false here, so CoordsChanged checks the types
        /// before calling.
        /// </summary>
        private bool PointChanged(int i, int newIndex)
        {
            bool changed = false;

            if (OldCoordList[i] is Point && NewCoordList[newIndex] is Point)
            {
                var beflenp0 = (OldCoordList[i] as Point);
                var aftlenp0 = (NewCoordList[newIndex] as Point);
                if (beflenp0 != null && aftlenp0 != null)
                {
                    changed = Math.Abs(beflenp0.X - aftlenp0.X) > 1.01;
                    changed = changed || Math.Abs(beflenp0.Y - aftlenp0.Y) > 1.01;
                    changed = changed || Math.Abs(beflenp0.Z - aftlenp0.Z) > 1.01;
                }
                else if (aftlenp0 != null)
                {
                    changed = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Uses the same 1.01 per-axis tolerance as PointChanged. It also reports a change when the
        /// chamfer type differs or when any chamfer dimension (DZ1, DZ2, X, Y) moves by more than
        /// 1.01.
        /// </summary>
        private bool ContourPointChanged(int i, int newIndex)
        {
            bool changed = false;

            if (OldCoordList[i] is ContourPoint && NewCoordList[newIndex] is ContourPoint)
            {
                var beflenp0 = (OldCoordList[i] as ContourPoint);
                var aftlenp0 = (NewCoordList[newIndex] as ContourPoint);
                if (beflenp0 != null && aftlenp0 != null)
                {
                    changed = Math.Abs(beflenp0.X - aftlenp0.X) > 1.01;
                    changed = changed || Math.Abs(beflenp0.Y - aftlenp0.Y) > 1.01;
                    changed = changed || Math.Abs(beflenp0.Z - aftlenp0.Z) > 1.01;
                    changed = changed || beflenp0.Chamfer.Type != aftlenp0.Chamfer.Type;
                    changed = changed || Math.Abs(beflenp0.Chamfer.DZ1 - aftlenp0.Chamfer.DZ1) > 1.01;
                    changed = changed || Math.Abs(beflenp0.Chamfer.DZ2 - aftlenp0.Chamfer.DZ2) > 1.01;
                    changed = changed || Math.Abs(beflenp0.Chamfer.X - aftlenp0.Chamfer.X) > 1.01;
                    changed = changed || Math.Abs(beflenp0.Chamfer.Y - aftlenp0.Chamfer.Y) > 1.01;
                }
                else if (aftlenp0 != null)
                {
                    changed = true;
                }
            }

            return changed;
        }

        #region Detail view

        /// <summary>
        /// No section-mode argument is taken, so the profile stays updatable when only section size
        /// and grade are applied.
        /// </summary>
        private MemberComparison.UpdateStatus GetProfileUpdateStatus()
        {
            var status = MemberComparison.UpdateStatus.Update;

            if (!UpdateProfile)
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }
            return status;
        }

        /// <summary>
        /// Like profile, material ignores section mode, since grade is one of the two values that
        /// mode keeps.
        /// </summary>
        private MemberComparison.UpdateStatus GetMaterialUpdateStatus()
        {
            var status = MemberComparison.UpdateStatus.Update;

            if (!UpdateMaterial)
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }

            return status;
        }

        /// <summary>
        /// The sectionSizeAndGradeOnly test comes before the flag, so ForcedIgnore wins even when
        /// UpdateRotationOffset is true. The same order holds in each method below that takes this
        /// argument.
        /// </summary>
        private MemberComparison.UpdateStatus GetRotationOffsetUpdateStatus(bool sectionSizeAndGradeOnly)
        {
            MemberComparison.UpdateStatus status;
            if (sectionSizeAndGradeOnly)
            {
                status = MemberComparison.UpdateStatus.ForcedIgnore;
            }
            else if (UpdateRotationOffset)
            {
                status = MemberComparison.UpdateStatus.Update;
            }
            else
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }

            return status;
        }

        /// <summary>
        /// The rotation text follows the same three-way choice, with the restricted mode taking
        /// precedence over the user's flag.
        /// </summary>
        private MemberComparison.UpdateStatus GetRotationUpdateStatus(bool sectionSizeAndGradeOnly)
        {
            MemberComparison.UpdateStatus status;
            if (sectionSizeAndGradeOnly)
            {
                status = MemberComparison.UpdateStatus.ForcedIgnore;
            }
            else if (UpdateRotation)
            {
                status = MemberComparison.UpdateStatus.Update;
            }
            else
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }

            return status;
        }

        /// <summary>
        /// Plane offset is forced to ignore in restricted mode, otherwise it follows
        /// UpdatePlaneOffset.
        /// </summary>
        private MemberComparison.UpdateStatus GetPlaneOffsetUpdateStatus(bool sectionSizeAndGradeOnly)
        {
            MemberComparison.UpdateStatus status;
            if (sectionSizeAndGradeOnly)
            {
                status = MemberComparison.UpdateStatus.ForcedIgnore;
            }
            else if (UpdatePlaneOffset)
            {
                status = MemberComparison.UpdateStatus.Update;
            }
            else
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }

            return status;
        }

        /// <summary>
        /// Plane is forced to ignore in restricted mode, otherwise it follows UpdatePlane.
        /// </summary>
        private MemberComparison.UpdateStatus GetPlaneUpdateStatus(bool sectionSizeAndGradeOnly)
        {
            MemberComparison.UpdateStatus status;
            if (sectionSizeAndGradeOnly)
            {
                status = MemberComparison.UpdateStatus.ForcedIgnore;
            }
            else if (UpdatePlane)
            {
                status = MemberComparison.UpdateStatus.Update;
            }
            else
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }
            return status;
        }

        /// <summary>
        /// Unlike material and profile, the name is forced to ignore when only section size and
        /// grade are applied.
        /// </summary>
        private MemberComparison.UpdateStatus GetNameUpdateStatus(bool sectionSizeAndGradeOnly)
        {
            MemberComparison.UpdateStatus status;
            if (sectionSizeAndGradeOnly)
            {
                status = MemberComparison.UpdateStatus.ForcedIgnore;
            }
            else if (UpdateName)
            {
                status = MemberComparison.UpdateStatus.Update;
            }
            else
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }

            return status;
        }

        /// <summary>
        /// Depth offset is forced to ignore in restricted mode, otherwise it follows
        /// UpdateDepthOffset.
        /// </summary>
        private MemberComparison.UpdateStatus GetDepthOffsetUpdateStatus(bool sectionSizeAndGradeOnly)
        {
            MemberComparison.UpdateStatus status;
            if (sectionSizeAndGradeOnly)
            {
                status = MemberComparison.UpdateStatus.ForcedIgnore;
            }
            else if (this.UpdateDepthOffset)
            {
                status = MemberComparison.UpdateStatus.Update;
            }
            else
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }

            return status;
        }

        /// <summary>
        /// Depth is forced to ignore in restricted mode, otherwise it follows UpdateDepth.
        /// </summary>
        private MemberComparison.UpdateStatus GetDepthUpdateStatus(bool sectionSizeAndGradeOnly)
        {
            MemberComparison.UpdateStatus status;
            if (sectionSizeAndGradeOnly)
            {
                status = MemberComparison.UpdateStatus.ForcedIgnore;
            }
            else if (this.UpdateDepth)
            {
                status = MemberComparison.UpdateStatus.Update;
            }
            else
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }

            return status;
        }

        /// <summary>
        /// Coordinates get the same forced ignore as position values, though they are dispatched
        /// straight from GetUpdateStatus.
        /// </summary>
        private MemberComparison.UpdateStatus GetCoordinatesUpdateStatus(bool sectionSizeAndGradeOnly)
        {
            MemberComparison.UpdateStatus status;
            if (sectionSizeAndGradeOnly)
            {
                status = MemberComparison.UpdateStatus.ForcedIgnore;
            }
            else if (UpdateCoords)
            {
                status = MemberComparison.UpdateStatus.Update;
            }
            else
            {
                status = MemberComparison.UpdateStatus.Ignore;
            }

            return status;
        }

        #endregion
        #endregion
    }
}
