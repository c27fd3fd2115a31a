/*
 * Appends one line per call to a text log via the Scripting FileSystemObject, either to ErrLog.ini
 * beside the executable with a timestamp, or to a caller-given path.
 */
using System;
using Scripting;

namespace MergePdfFile
{
    class clsError
    {

        public void SaveErrLog(string strMessage)
        {
            string strFileName = System.Windows.Forms.Application.ExecutablePath;
            int pos = strFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            // Substring drops the executable name and its trailing separator, so the separator is
            // added back before ErrLog.ini.
            strFileName = strFileName.Substring(0, pos) + "\\ErrLog.ini";
            FileSystemObject an_object = new FileSystemObject();
            // The create flag makes a missing file; TristateFalse opens it as ASCII.
            TextStream dest_file =  an_object.OpenTextFile(strFileName, IOMode.ForAppending,  true, Tristate.TristateFalse);
            dest_file.WriteLine(DateTime.Now.ToString() + " ErrDesc: " + strMessage);
            dest_file.Close();

        }
        public void SaveLogFile(string strMessage, string strDestinationFileLog)
        {
            string strFileName = strDestinationFileLog;
            FileSystemObject an_object = new FileSystemObject();
            TextStream dest_file = an_object.OpenTextFile(strFileName, IOMode.ForAppending, true, Tristate.TristateFalse);
            // No timestamp is added here.
            dest_file.WriteLine(strMessage);
            dest_file.Close();

        }
    }
}
