/*
 * Writes and reads per-beam analysis results through the Tekla Analysis API, keyed by beam ID,
 * load case, position and value type. The four Insert wrappers fill a fixed key, with load case -2
 * and coordinates 0,0,0, and hand it to InsertResult, which builds one AnalysisResult and inserts
 * it. The two Query methods rebuild the same key with AXIAL_FORCE, so they read back what the
 * end-release Insert methods stored at START or END. DeleteAnalysisResults removes results filed
 * under the beam object type for the given object's ID.
 */
using System;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;
using Boolean = System.Boolean;

namespace BravoLia.TsIsmCore.Data.Handler
{
    public class AnalysisResultsHandler
    {


        public static Boolean InsertEndReleaseAtStartResult(Beam tsObj, Double value)
        {
            // The Query methods set the same load case -2; changing it here but not there means
            // the queries no longer find the inserted values.
            int loadCase = -2;

            // The beam's model ID becomes the result's object ID, and the GUID and result
            // parameter are passed as empty strings.
            return InsertResult(AnalysisResult.ObjectTypeEnum.PART_TYPE_BEAM,
                                Convert.ToInt32(tsObj.Identifier.ID), String.Empty, loadCase,
                                AnalysisResult.ResultPositionEnum.START, 0.0, 0.0, 0.0,
                               AnalysisResult.ValueTypeEnum.AXIAL_FORCE,
                                value, String.Empty);
        }

        public static Boolean InsertEndReleaseAtEndResult(Beam tsObj, Double value)
        {
            int loadCase = -2;

            // Mirrors the start variant with position END, which is the key
            // QueryEndReleaseAtEndResult reads.
            return InsertResult(AnalysisResult.ObjectTypeEnum.PART_TYPE_BEAM,
                                Convert.ToInt32(tsObj.Identifier.ID), String.Empty, loadCase,
                                AnalysisResult.ResultPositionEnum.END, 0.0, 0.0, 0.0,
                               AnalysisResult.ValueTypeEnum.AXIAL_FORCE,
                                value, String.Empty);
        }

        public static Boolean InsertMomentAtStartResult(Beam tsObj, Double value)
        {
            int loadCase = -2;

            // Same key as InsertEndReleaseAtStartResult except that the value type is MOMENT
            // instead of AXIAL_FORCE.
            return InsertResult(AnalysisResult.ObjectTypeEnum.PART_TYPE_BEAM,
                                Convert.ToInt32(tsObj.Identifier.ID), String.Empty, loadCase,
                                AnalysisResult.ResultPositionEnum.START, 0.0, 0.0, 0.0,
                               AnalysisResult.ValueTypeEnum.MOMENT, value, String.Empty);
        }

        public static Boolean InsertMomentAtEndResult(Beam tsObj, Double value)
        {
            int loadCase = -2;

            return InsertResult(AnalysisResult.ObjectTypeEnum.PART_TYPE_BEAM,
                                Convert.ToInt32(tsObj.Identifier.ID), String.Empty, loadCase,
                                AnalysisResult.ResultPositionEnum.END, 0.0, 0.0, 0.0,
                                AnalysisResult.ValueTypeEnum.MOMENT, value, String.Empty);
        }

        public static bool QueryEndReleaseAtStartResult(Beam tsObj, ref Double value)
        {
            // Each key field must match the one InsertEndReleaseAtStartResult writes: the object
            // ID, the beam type, load case -2, START, the origin coordinates and AXIAL_FORCE.
            AnalysisResult analysisResult = new AnalysisResult();
            analysisResult.ObjectId = tsObj.Identifier.ID;
            analysisResult.ObjectType = AnalysisResult.ObjectTypeEnum.PART_TYPE_BEAM;
            analysisResult.LoadCase = -2;

            analysisResult.Position = AnalysisResult.ResultPositionEnum.START;
            analysisResult.PositionCoordX = 0.0;
            analysisResult.PositionCoordY = 0.0;
            analysisResult.PositionCoordZ = 0.0;
            analysisResult.ValueType = AnalysisResult.ValueTypeEnum.AXIAL_FORCE;
            Boolean success = analysisResult.QueryAnalysisResult();
            // The value is copied out even when the query fails, so callers must check the
            // returned flag before using it.
            value = analysisResult.Value;
            return success;
        }

        public static bool QueryEndReleaseAtEndResult(Beam tsObj, ref Double value)
        {
            AnalysisResult analysisResult = new AnalysisResult();
            analysisResult.ObjectId = tsObj.Identifier.ID;
            analysisResult.ObjectType = AnalysisResult.ObjectTypeEnum.PART_TYPE_BEAM;
            analysisResult.LoadCase = -2;

            analysisResult.Position = AnalysisResult.ResultPositionEnum.END;
            analysisResult.PositionCoordX = 0.0;
            analysisResult.PositionCoordY = 0.0;
            analysisResult.PositionCoordZ = 0.0;
            analysisResult.ValueType = AnalysisResult.ValueTypeEnum.AXIAL_FORCE;
            Boolean success = analysisResult.QueryAnalysisResult();
            value = analysisResult.Value;
            return success;
        }

        public static Boolean DeleteAnalysisResults(ModelObject modelObject)
        {
            // The object type is fixed to beam whatever kind of ModelObject is passed in; only the
            // ID varies.
            return AnalysisResult.Delete(AnalysisResult.ObjectTypeEnum.PART_TYPE_BEAM,
                                         modelObject.Identifier.ID);
        }



        public static Boolean InsertResult(AnalysisResult.ObjectTypeEnum objectType,
                                                  Int32 analysisMemberNumber,
                                                  String physicalMemberGuid, Int32 loadCase,
                                                  AnalysisResult.ResultPositionEnum position,
                                                  Double positionX, Double positionY, Double positionZ,
                                                  AnalysisResult.ValueTypeEnum valueType, Double value,
                                                  String resultParameter)
        {
            // A fresh AnalysisResult is built on every call, so no state is shared between
            // inserts, and the returned flag is whatever Insert reports.
            AnalysisResult analysisResult = new AnalysisResult();
            analysisResult.ObjectId = analysisMemberNumber;
            analysisResult.ObjectType = objectType;
            analysisResult.LoadCase = loadCase;
            analysisResult.Position = position;
            analysisResult.PositionCoordX = positionX;
            analysisResult.PositionCoordY = positionY;
            analysisResult.PositionCoordZ = positionZ;
            analysisResult.ValueType = valueType;
            analysisResult.Value = value;

            Boolean success = false;
            success = analysisResult.Insert();
            return success;
        }

    }
}
