/*
 * Copies steel connection tags between a Tekla beam or polybeam and an ISM curve member, in both
 * directions. On the Tekla side the tags for each end are one user property holding a single
 * string joined with semicolons. On the ISM side they are a list of strings per end. The public
 * methods handle both ends and leave the conversion to the private helpers, which drop blank
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using Bentley.Structural.Ism.Api_5_0;
namespace BravoLia.TsIsmCore.Model.Mapper
{
    public static class ConnectionCodeMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ConnectionCodeMapper));

        private static readonly string ConnectionCodeStartAttribute = "CONN_CODE_END1";
        private static readonly string ConnectionCodeEndAttribute = "CONN_CODE_END2";
        private static readonly char ConnectionCodeDelimeter = ';';

        public static void TsToIsmSetConnectionTags(Tekla.Structures.Model.Part tsObj, IIsmCurveMember ismObj)
        {
            // Other part types are logged and left unchanged, for both ends.
            if (!(tsObj is Tekla.Structures.Model.Beam) && !(tsObj is Tekla.Structures.Model.PolyBeam))
            {
                Logger.Error("Part is not Beam or Polybeam in TsToIsmSetConnectionTags");
                return;
            }
            // An exception is logged and not rethrown; if reading the start code fails, the end
            // tag is not set either.
            try
            {
                string codeAtStart = null;
                tsObj.GetUserProperty(ConnectionCodeStartAttribute, ref codeAtStart);
                ismObj.SteelConnectionTagAtStart = TsToIsmTag(codeAtStart);
                string codeAtEnd = null;
                tsObj.GetUserProperty(ConnectionCodeEndAttribute, ref codeAtEnd);
                ismObj.SteelConnectionTagAtEnd = TsToIsmTag(codeAtEnd);
            }
            catch (Exception err)
            {
                Logger.Error("Exception occurred in TsToIsmSetConnectionTags", err);
            }
        }

        public static void IsmToTsSetConnectionCodes(IIsmCurveMember ismObj, Tekla.Structures.Model.Part tsObj)
        {
            if (!(tsObj is Tekla.Structures.Model.Beam) && !(tsObj is Tekla.Structures.Model.PolyBeam))
            {
                Logger.Error("Part is not Beam or Polybeam in IsmToTsSetConnectionCodes");
                return;
            }
            try
            {
                string codeAtStart = IsmToTsCode(ismObj.SteelConnectionTagAtStart);
                // A null or empty tag list gives a null code, which is written as it is.
                tsObj.SetUserProperty(ConnectionCodeStartAttribute, codeAtStart);
                string codeAtEnd = IsmToTsCode(ismObj.SteelConnectionTagAtEnd);
                tsObj.SetUserProperty(ConnectionCodeEndAttribute, codeAtEnd);
            }
            catch (Exception err)
            {
                Logger.Error("Exception occurred in IsmToTsSetConnectionCodes", err);
            }
        }

        private static string IsmToTsCode(IList<string> ismConnectionTags)
        {
            if (ismConnectionTags == null || ismConnectionTags.Count == 0)
            {
                return null;
            }
            // Blank and whitespace-only tags are skipped and the rest joined with ';', so ["A",
            // "", "B"] gives "A;B"; a list holding only blank tags yields an empty string rather
            // than null.
            StringBuilder sb = new StringBuilder();
            foreach (string tag in ismConnectionTags)
            {
                if (!string.IsNullOrWhiteSpace(tag))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(ConnectionCodeDelimeter);
                    }
                    sb.Append(tag);
                }
            }
            return sb.ToString();
        }

        private static IList<string> TsToIsmTag(string tsCode)
        {
            if (string.IsNullOrWhiteSpace(tsCode))
            {
                return null;
            }
            // Entries are not trimmed, so "A; B" gives ["A", " B"], while "A;;B" gives ["A", "B"]
            // because the empty piece is dropped.
            string[] arrayCode = tsCode.Split(ConnectionCodeDelimeter);
            IList<string> connectionTags = new List<string>();
            foreach (string code in arrayCode)
            {
                if (!string.IsNullOrWhiteSpace(code))
                {
                    connectionTags.Add(code);
                }
            }
            // A code made only of delimiters, such as ";;", returns null rather than an empty
            // list, the same as blank input.
            if (connectionTags.Count == 0)
            {
                return null;
            }

            return connectionTags;
        }
    }
}
