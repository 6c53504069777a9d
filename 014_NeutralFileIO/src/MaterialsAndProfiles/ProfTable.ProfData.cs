/*
 * ProfData holds one profile mapping record: material type, a code and name, the Tekla Structures
 * profile name, polygon shape settings, twin profile settings, a gap and two offsets. Its
 * constructor gives every property a default, so string properties start non-null. The partial
 * ProfTable class also declares the environment types used for profile mapping.
 */
using System.Windows.Forms;
using Tekla.Structures.Datatype;
using Tekla.Structures.Model;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;

using NeutralFileIO.Data;


namespace NeutralFileIO.MaterialsAndProfiles
{
    public partial class ProfTable
    {
		
		#region ProfData class

        public class ProfData
        {
            public ProfData()
            {
                // Material type stays Unknown until a caller sets it.
                MaterialType = MaterialTypeEnum.Unknown;
                Code3Design = "00000";
                Name3Design = string.Empty;
                TeklaStructuresProfileName = string.Empty;

                IsPolygonShape = false;
                PolygonRotation = .0;

                // A record built with defaults counts as a single profile, not a twin.
                TwinProfileType = LinearMember.TwinProfileTypes.NotTwin;

                AutoDesign = false;
                // Gap starts at -1, unlike the zero defaults of Cx and Cy, so a default gap can be
                // told apart from a gap of zero.
                Gap = -1;
                Cx = 0.0;
                Cy = 0.0;
            }

            public MaterialTypeEnum MaterialType
            {
                get;
                set;
            }

            public string Code3Design
            {
                get;
                set;
            }

            public string Name3Design
            {
                get;
                set;
            }

            public string TeklaStructuresProfileName
            {
                get;
                set;
            }


            public bool IsPolygonShape
            {
                get;
                set;
            }

            public double PolygonRotation
            {
                get;
                set;
            }

            public LinearMember.TwinProfileTypes TwinProfileType
            {
                get;
                set;
            }

            public bool AutoDesign
            {
                get;
                set;
            }

            public double Gap
            {
                get;
                set;
            }

            public double Cx
            {
                get;
                set;
            }

            public double Cy
            {
                get;
                set;
            }
        }
		#endregion
		
        /// <summary>
        /// These are the different environment types that can be used to map profiles in the profile table
        /// </summary>
        enum EnvironmentType
        {
            /// <summary>
            /// Members take implicit values from 0 in declared order, so UK is the default
            /// EnvironmentType value and reordering members changes their numeric values.
            /// </summary>
            UK,
            US,
            Other,
            India,
            SouthAfrica,
            Australasia,
            Japan,
            China,
            Canada
        }
    }
}
