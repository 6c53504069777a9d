/*
 * Writes a plain-text neutral file from a model export that has already been run. The file holds a
 * JOINT COORDINATES table, with each joint's id and X, Y and Z in scientific notation, followed by
 * one LINEAR MEMBER block per member. WriteTo3DnFile opens the file and calls the two writers in
 * that fixed order on one StreamWriter, so the joint table comes before the member blocks.
 */
using System;
using System.Collections;
using System.IO;
using NeutralFileIO.CXL;
using NeutralFileIO.NeutralFileExport;

namespace NeutralFileIO.Tools
{
    class Neutral_3DFileWriter
    {
        /// <summary>
        /// Uses an existing TeklaModelExport to write the 3DnLines to a 3DnFastrak file.
        /// </summary>
        /// <param name="filePath">Path of file to be written to</param>
        /// <param name="teklaModelExport">A TeklaModelExport that has already executed its 
        /// .Run() method.</param>
        internal static void WriteTo3DnFile(string filePath, TeklaModelExport teklaModelExport)
        {
            // A null path, or one of two characters or fewer, is skipped without error and no file
            // is created.
            if (filePath != null && filePath.Length > 2)
            {
                //Test the directory exists
                string directory = Path.GetDirectoryName(filePath);
                // If the folder is missing, nothing is written and no exception escapes, where
                // StreamWriter would otherwise throw DirectoryNotFoundException.
                if (directory != null && Directory.Exists(directory))
                {
                    // StreamWriter(path) overwrites an existing file, and the using block flushes
                    // and closes it after both sections.
                    using (var writer = new StreamWriter(filePath))
                    {
                        Write3DnJointCoordinates(writer, teklaModelExport.FastrakCoordinatesList);
                        Write3DnLinearMembers(writer, teklaModelExport.FastrakMembers);
                    }
                }
            }
        }

        internal static void Write3DnJointCoordinates(StreamWriter writer, ArrayList fastrakCoordinatesList)
        {
            writer.WriteLine("JOINT COORDINATES");
            writer.WriteLine("* JointID   X               Y                 Z");

            foreach (JointCoord line in fastrakCoordinatesList)
            {
                // Each coordinate gets 15 mantissa decimals and a three-digit signed exponent,
                // right-aligned in 23 characters; e.g. 1500 becomes 1.500000000000000e+003.
                writer.WriteLine("  {0}         {1,23}   {2,23}    {3,23}",
                    line.Id,
                    line.X.ToString("0.000000000000000e+000") ,
                    line.Y.ToString("0.000000000000000e+000") ,
                    line.Z.ToString("0.000000000000000e+000"));
            }
        }

        internal static void Write3DnLinearMembers(StreamWriter writer, ArrayList fastrakMembers)
        {
            var i = 0;
            // MID is a 1-based running count in list order, because of the pre-increment, and is
            // independent of MemberId.
            foreach (Member fastrakMember in fastrakMembers)
            {
                writer.WriteLine("LINEAR MEMBER");
                writer.WriteLine("  MID = " + ++i);
                writer.WriteLine("  UUID = " + fastrakMember.MemberId.ToUpper());
                // SIZE joins the section code and section size with a semicolon.
                writer.WriteLine("  SIZE = {0};{1}",
                    fastrakMember.Code,
                    fastrakMember.SectionSize);
                writer.WriteLine("  GRADE = " + fastrakMember.MaterialGrade);
                writer.WriteLine("  START/END = {0}  {1}",
                    fastrakMember.StartNode,
                    fastrakMember.EndNode);
            }
        }
    }

}
