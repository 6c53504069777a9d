/*
 * Switches settings of the modeling application's main window by running small generated macros.
 * Each public method holds the C# source of a one-line macro that calls ValueChange on the
 * main_frame dialog with a fixed field and value. It passes that source and a file name to
 * RunThisMacro. The helper writes the source into the modeling folder of the first configured
 * macro directory if the file is not there yet, then starts the macro by name and reports success
 * as a bool.
 */
using System;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.UI;
using System.Windows.Forms;
using Tekla.Structures;
using System.IO;
using System.Threading;







namespace Clip
{
    class RunMacros
    {

        public static bool Macro_ToWorkPlane()
        {
            bool ran = true;

            // Doubled quotes are how a verbatim string holds a quote character, so the written
            // file contains ordinary quoted arguments to akit.ValueChange.
            String macroCode = @"namespace Tekla.Technology.Akit.UserScript
                                            {
                                                public class Script
                                                {
                                                    public static void Run(Tekla.Technology.Akit.IScript akit)
                                                    {                                                        
                                                        akit.ValueChange(""main_frame"", ""type_plane"", ""4"");
                                                    }
                                                }
                                            }";


            // The file name identifies the macro both on disk and in RunMacro, so each method uses
            // its own name to keep the three macros apart.
            if (RunThisMacro("ToWorkPlane.cs", macroCode) == false)
            {
                ran = false;
            }

            return ran;
        }

        public static bool Macro_ToViewPlane()
        {
            bool ran = true;

            String macroCode = @"namespace Tekla.Technology.Akit.UserScript
                                            {
                                                public class Script
                                                {
                                                    public static void Run(Tekla.Technology.Akit.IScript akit)
                                                    {                                                        
                                                        akit.ValueChange(""main_frame"", ""type_plane"", ""1"");
                                                    }
                                                }
                                            }";


            if (RunThisMacro("ToViewPlane.cs", macroCode) == false)
            {
                ran = false;
            }

            return ran;
        }
        public static bool Macro_ToOutlinePlane()
        {
            bool ran = true;

            String macroCode = @"namespace Tekla.Technology.Akit.UserScript
                                            {
                                                public class Script
                                                {
                                                    public static void Run(Tekla.Technology.Akit.IScript akit)
                                                    {                                                        
                                                        akit.ValueChange(""main_frame"", ""PlaneFilter"", ""2"");
                                                    }
                                                }
                                            }";

            if (RunThisMacro("ToOutlinePlane.cs", macroCode) == false)
            {
                ran = false;
            }

            return ran;
        }

        /// <summary>
        /// The return value of RunMacro is not examined, so false comes only from an exception
        /// thrown while writing the file or starting the macro.
        /// </summary>
        static bool RunThisMacro(String name, String code)
        {
            bool ran = true;

            String XS_MACRO_DIRECTORY = String.Empty;
            TeklaStructuresSettings.GetAdvancedOption("XS_MACRO_DIRECTORY", ref XS_MACRO_DIRECTORY);

            // Only the first entry of the semicolon-separated list is used, so D1;D2 with
            // ToViewPlane.cs gives D1\modeling\ToViewPlane.cs.
            String[] dirs = XS_MACRO_DIRECTORY.Split(new char[]{';'});

            String fullName = dirs[0] + "\\modeling\\" + name;


            // Waits for a running macro to end, polling every 100 ms at most 100 times, which is
            // about 10 seconds, and after that goes on even if a macro is still running.
            for (int kk = 0; kk < 100; kk++)
            {
                if (!Operation.IsMacroRunning())
                    break;
                System.Threading.Thread.Sleep(100);
            }

            // Creates the root macro directory only. The modeling subfolder must already exist,
            // and if it does not, the StreamWriter throws and the method returns false.
            if (!Directory.Exists(dirs[0]))
            {
                Directory.CreateDirectory(dirs[0]);
            }

            StreamWriter outFile = null;

            try
            {
                // An existing file is never overwritten, so a change to the macro code does not reach a
                // place where the file already exists.
                if (!File.Exists(fullName))
                {
                    outFile = new StreamWriter(fullName);
                    outFile.WriteLine(code);
                    outFile.Close();
                }

                // Called with the bare file name rather than fullName, and called also when the
                // file already existed.
                Tekla.Structures.Model.Operations.Operation.RunMacro(name);
            }
            catch
            {
                ran = false;
            }
            finally
            {
                if (outFile != null)
                    outFile.Close();
            }

            return ran;
            
        }


    }
}
