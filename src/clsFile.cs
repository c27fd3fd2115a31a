/*
 * Wraps file and folder work on Windows paths: existence checks, copying, renaming, deleting,
 * listing, reading and writing files, mostly through the Scripting FileSystemObject COM library
 * and partly through System.IO. Methods that take a folder and a file name join them with
 * CheckShleshPath, which adds a trailing backslash, so callers may pass folders with or without
 * one. Most methods catch exceptions, write the message to the shared clsError log and report
 * failure as a false, zero or empty result. The Get* detail helpers and GetFileTextError let
 * exceptions reach the caller instead. At least one clsFile must be constructed before any failure
 * path runs, because the logger is created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Scripting;
using System.IO;

namespace MergePdfFile
{
    /// <summary>
    /// Holds no per-call state; each method creates its own FileSystemObject, so the only state
    /// shared between calls is the static logger.
    /// </summary>
    class clsFile
    {
        private const string CLASE_NAME = "clsFile";
        
        /// <summary>
        /// Static, so every clsFile shares one logger; each constructor call replaces it with a new
        /// clsError, and it stays null until the first instance exists.
        /// </summary>
        static clsError cErr;

        /// <summary>
        /// Creating any instance resets the shared logger for all other instances as well.
        /// </summary>
        public clsFile()
        {
            cErr = new clsError();
        }

        /// <summary>
        ///     Sprawdza czy dany plik istnieje w podanej lokalizacji
        /// </summary>
        /// <param name="strPathName">
        ///   Lokalizacja do sprawdzenia
        /// </param>
        /// <param name="strFileName">
        ///     Nazwa sprawdzanego pliku
        /// </param>
        /// <returns>
        ///     true - istnieje false - nie istnieje
        /// </returns>
        public bool FileExist(string strPathName, string strFileName)
        {
            bool blnRetValue = false;
            // Joins folder and name, e.g. "C:\In" and "a.pdf" give "C:\In\a.pdf"; a folder already
            // ending in a backslash is left as it is.
            String f = CheckShleshPath(strPathName) + strFileName;
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
            try
            {
                if (aFile.FileExists(f))
                {
                    blnRetValue = true;
                }
            }
            catch (Exception ex)
            {
                // Any COM error, such as one raised for a malformed path, is logged and reported
                // as a missing file rather than thrown.
                cErr.SaveErrLog(ex.Message + ":FileExist:clsFile");
                blnRetValue = false;
            }
            return blnRetValue;
        }

        /// <summary>
        ///     Sprawdza czy dany plik istnieje w podanej lokalizacji
        /// </summary>
        /// <param name="strFullFileName">
        ///     Pełna nazwa i ścieżka do pliku
        /// </param>
        /// <returns>
        ///     TRUE (istnieje)
        ///     FALSE (nie istnieje)
        /// </returns>
        public bool FileExistsFullPatch(string strFullFileName)
        {
            bool blnRetValue = false;

            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();


            try
            {
                // Same check as FileExist, but on a path the caller has already joined; no
                // separator is added here.
                if (aFile.FileExists(strFullFileName))
                {
                    blnRetValue = true;
                }
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":FileExistsFullPatch:clsFile");
                blnRetValue = false;
            }
            return blnRetValue;
        }

        /// <summary>
        ///     Sprawdza ostatni znak sciezki czy jest to / jezeli nie ma to dodaje
        /// </summary>
        /// <param name="strPathName">Lokalizacja do sprawdzenia</param>
        /// <returns>Poprawna lokalizacja musi na koncu znajdowac sie znak /</returns>
        public string CheckShleshPath(string strPathName)
        {
            string strRetValue = strPathName;
            try
            {
                // Compares only the last character with a backslash; an empty string makes
                // Substring throw, which the catch turns into returning the input unchanged, and a
                // null input takes the same route and returns null.
                if (strPathName.Substring(strPathName.Length - 1, 1) != "\\")
                {
                    strRetValue = strPathName + "\\";
                }
            }
            catch (Exception ex)

            {
                strRetValue = strPathName;
                cErr.SaveErrLog(ex.Message + ":clsFile");
            }

            return strRetValue;
        }

        /// <summary>
        ///     Tworzy tablice z pliku
        /// </summary>
        /// <param name="strPathName">Sciezka z plikiem</param>
        /// <param name="strFileName">Nazwa pliku do odczytu</param>
        /// <param name="lstFileLine">Tablica uzupelniania danymi</param>
        /// <returns></returns>
        public bool CreateFileLineArray(
            string strPathName,
            string strFileName,
            ref List<string> lstFileLine
            )
        {
            bool blnRetValue = false;
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();

            try
            {
                Scripting.TextStream aTextStream = null;

                // FileExist below joins the path the same way, so it tests exactly this file.
                string strAppFileName = CheckShleshPath(strPathName) + strFileName;
                string strLine = "";

                if (FileExist(strPathName, strFileName) == true)
                {
                    // Opened for reading only, without creating a missing file, in ASCII mode
                    // (TristateFalse).
                    aTextStream = aFile.OpenTextFile(strAppFileName, IOMode.ForReading, false, Tristate.TristateFalse);

                    while (!aTextStream.AtEndOfStream)
                    {
                        strLine = aTextStream.ReadLine();
                        // Lines are appended to whatever the list already holds; it is not
                        // cleared, so repeated calls accumulate lines.
                        lstFileLine.Add(strLine);
                    }

                    aTextStream.Close();
                    blnRetValue = true;
                }
                else
                {
                    //Nie znaleziono pliku
                    blnRetValue = false;
                }

            }
            catch (Exception ex)
            {
                // A failure partway through the read leaves the lines read so far in the list
                // while the method returns false.
                cErr.SaveErrLog(ex.Message + ":clsFile");
                blnRetValue = false;
            }
            return blnRetValue;
        }

        /// <summary>
        ///     Kopiowanie pliku z powerShell programu do archwiwum
        /// </summary>
        /// <param name="strPathFileSorce"></param>
        /// <param name="strPathFileDest"></param>
        /// <returns></returns>
        public bool CopyFileToArch(
            string strPathFileSorce,
            string strPathFileDest,
            string strFileName,
            bool blnOverWriteFile
            )
        {
            // Starts as true, so the result stays true only when CopyFile returns without error.
            bool blnRetValue = true;
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
            string strPathFileS = CheckShleshPath(strPathFileSorce) + strFileName;
            string strPathFileD = CheckShleshPath(strPathFileDest) + strFileName;

            try
            {
                if (aFile.FileExists(strPathFileS))
                {
                    // The destination folder is tested as passed, without the added backslash, and
                    // is not created when missing; the method then just returns false.
                    if (aFile.FolderExists(strPathFileDest))
                    {
                        // With blnOverWriteFile false, an existing target makes CopyFile raise an
                        // error, which the catch logs and turns into false.
                        aFile.CopyFile(strPathFileS, strPathFileD, blnOverWriteFile);
                    }
                    else
                    {
                        blnRetValue = false;
                    }
                }
                else
                {
                    blnRetValue = false;
                }
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile");
                blnRetValue = false;
            }
            return blnRetValue;
        }

        //Usunięcie pliku, zakłada się, że plik istnieje. Weryfikację należy wykonać wcześniej!!
        //strPathName  - ścieżka
        //strFileName  - nazwa pliku
        public void DeleteFile(
                                string strPathName,
                                string strFileName
                                )
        {
            try
            {
                Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
                String strFile = CheckShleshPath(strPathName) + strFileName;

                // force is false, so a read-only file is not removed and the resulting error is
                // only logged; the void return gives the caller no sign of failure.
                aFile.DeleteFile(strFile, false);

            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile");
            }
        }

        public bool FolderExists(string strPatchFolder)
        {
            bool blnRetValue = true;
            try
            {
                Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();

                // False for a missing folder and also for any error raised by the check itself.
                if (aFile.FolderExists(strPatchFolder) == false)
                {
                    blnRetValue = false;
                }

            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile");
                blnRetValue = false;
            }
            return blnRetValue;
        }

        public void CreateFolder(string strPathFolderName)
        {
            try
            {
                Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();

                // Existing folders are skipped, so repeated calls do nothing after the first;
                // errors from CreateFolder are logged and swallowed.
                if (aFile.FolderExists(strPathFolderName) == false)
                {
                    aFile.CreateFolder(strPathFolderName);
                }
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile");
            }
        }

        /// <summary>
        /// Accepts names whose part before the last dot is one number, or two numbers joined by one
        /// '+' or one '-'. Examples: "123.pdf" true, "12+34.pdf" true, "12-34.pdf" true,
        /// "12+ab.pdf" false.
        /// </summary>
        private bool CheckFileName(string strFileName)
        {
            bool blnRetValue = true;

            string strFileNameTmp = "";
            string[] strTable;
            bool blnParts = false;

            try
            {
                // A name with no dot makes LastIndexOf return -1, so Substring throws and the
                // catch returns false.
                strFileNameTmp = strFileName.Substring(0, strFileName.LastIndexOf("."));
                if (IsNumeric(strFileNameTmp))
                {
                    blnRetValue = true;
                }
                else
                {

                    // A '+' at index 0 does not count as a separator, since the test is greater
                    // than zero.
                    if (strFileNameTmp.LastIndexOf("+") > 0)
                    {
                        // Once a '+' has been found, the '-' form below is not tried even if the
                        // '+' form failed, so "1+2-3.pdf" is false.
                        blnParts = true;
                        strTable = strFileNameTmp.Split('+');

                        // Exactly two parts are required; "1+2+3" splits into three and fails.
                        if (strTable.Length == 2)
                        {
                            if (IsNumeric(strTable[0]) && IsNumeric(strTable[1]))
                            {
                                blnRetValue = true;
                            }
                            else
                            {
                                blnRetValue = false;
                            }
                        }
                        else
                        {
                            blnRetValue = false;
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                    }

                    if (!blnParts)
                    {

                        // Same rule for '-': one separator not at the start and numbers on both
                        // sides.
                        if (strFileNameTmp.LastIndexOf("-") > 0)
                        {
                            strTable = strFileNameTmp.Split('-');

                            if (strTable.Length == 2)
                            {
                                if (IsNumeric(strTable[0]) && IsNumeric(strTable[1]))
                                {
                                    blnRetValue = true;
                                }
                                else
                                {
                                    blnRetValue = false;
                                }
                            }
                            else
                            {
                                blnRetValue = false;
                            }
                        }
                        else
                        {
                            blnRetValue = false;
                        }
                    }



                }

            }
            catch (Exception ex)
            {
                blnRetValue = false;
                cErr.SaveErrLog(ex.Message + ":clsFile");
            }

            return blnRetValue;
        }

        //Sprawdza czy plik posiada liczbe
        private bool IsNumeric(Object ValueToCheck)
        {
            // NumberStyles.Any with a null provider parses in the current culture and allows
            // signs, group separators, currency symbols, exponents and surrounding spaces, so
            // texts like " 7 " or "1e3" count as numbers; a null argument throws on ToString.
            double myNum = 0;
            return double.TryParse(
                        ValueToCheck.ToString(),
                        System.Globalization.NumberStyles.Any,
                        null,
                        out myNum);
        }

        /// <summary>
        ///     Usuwa stare pliki  gdzie nazwa pliku zawiera datę aktualizacji wcześniejszą 
        ///     niż podano
        /// </summary>
        /// <param name="strFolder"></param>
        /// <param name="strDeleteKey"></param>
        public void DeleteOldPathFile(
                                string strFolder,
                                string strDeleteKey
                                )
        {
            string strFileName = "";

            try
            {

                // Works on the folder itself; subfolders are not searched.
                DirectoryInfo sFolder = new DirectoryInfo(strFolder);
                Scripting.FileSystemObject fso = new Scripting.FileSystemObjectClass();


                //Usuwa stare pliki w OUT

                FileInfo[] lstFileNameOut = sFolder.GetFiles("*.txt");

                foreach (FileInfo fileOut in lstFileNameOut)
                {
                    strFileName = fileOut.Name;

                    // Deletes every .txt file whose name contains the key anywhere, e.g. key "old"
                    // matches both "old_a.txt" and "x_old.txt"; the match is case-sensitive.
                    if (strFileName.IndexOf(strDeleteKey) >= 0)
                    {
                        // The first failed delete leaves the loop through the catch, so files
                        // later in the list stay while earlier ones are already gone.
                        fso.DeleteFile(strFolder + "\\" + strFileName, false);
                    }
                }

            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile");
            }

        }

        /// <summary>
        ///     Pobiera całą listę plików
        /// </summary>
        /// <param name="strPath">ścieżka do pliku</param>
        /// <param name="strRoz">rozszerzenie *.txt, *.pdf </param>
        /// <returns>TRUE - OK</returns>
        public bool GetFileNameList(string strPath, string strRoz, ref List<string[]> lstFileName)
        {
            bool blnRetValue = true;

            // Turns an extension such as "pdf" into the pattern "*.pdf"; callers pass it without
            // dot or star.
            strRoz = "*." + strRoz;

            try
            {
                DirectoryInfo sFolder = new DirectoryInfo(strPath);
                FileInfo[] lstFile = sFolder.GetFiles(strRoz);


                foreach (FileInfo fileOut in lstFile)
                {
                    // Each entry holds the name, the creation time as a current-culture string,
                    // the size in bytes, and the whole content as Base64.
                    string[] strTmp = new string[4];

                    // Re-checks each listed file through FileExist, so a file removed after
                    // GetFiles is skipped.
                    if (FileExist(fileOut.Directory.ToString(), fileOut.Name))
                    {
                        strTmp[0] = fileOut.Name;
                        strTmp[1] = fileOut.CreationTime.ToString();
                        strTmp[2] = fileOut.Length.ToString();

                        // This FileStream constructor opens with read/write access, so a read-only
                        // or locked file throws; the catch then ends the whole scan with false,
                        // keeping the entries already added.
                        FileStream f = new FileStream(fileOut.FullName.ToString(), FileMode.Open);
                        byte[] b = new byte[f.Length];
                        f.Read(b, 0, (int)f.Length);
                        // Base64 holds four characters per three bytes, so a 300-byte file becomes
                        // 400 characters of text.
                        strTmp[3] = Convert.ToBase64String(b);
                        f.Close();

                        // Results are appended; the list is not cleared first.
                        lstFileName.Add(strTmp);
                    }
                }
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile");
                blnRetValue = false;
            }

            return blnRetValue;
        }

        /// <summary>
        ///     Get file name list only
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strRoz"></param>
        /// <param name="lstFileName"></param>
        /// <returns></returns>
        public bool GetFileNameListOnly(string strPath, string strRoz, ref List<string> lstFileName)
        {
            bool blnRetValue = true;
            strRoz = "*." + strRoz;

            try
            {
                DirectoryInfo sFolder = new DirectoryInfo(strPath);
                FileInfo[] lstFile = sFolder.GetFiles(strRoz);


                foreach (FileInfo fileOut in lstFile)
                {
                    if (FileExist(fileOut.Directory.ToString(), fileOut.Name))
                    {
                        // Adds the bare file name, without its folder.
                        lstFileName.Add(fileOut.Name);
                    }
                }
                sFolder = null;
                lstFile = null;
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile:GetFileNameListOnly");
                blnRetValue = false;
            }

            return blnRetValue;
        }

        /// <summary>
        ///     Get file createdate list only if exist file
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strRoz"></param>
        /// <param name="lstFileCreateDate"></param>
        /// <returns></returns>
        public bool GetFileCreateDateListOnly(string strPath, string strRoz, ref List<string> lstFileCreateDate)
        {
            bool blnRetValue = true;
            // Adds the trailing backslash; DirectoryInfo accepts the folder either way.
            strPath = CheckShleshPath(strPath);
            strRoz = "*." + strRoz;

            try
            {
                DirectoryInfo sFolder = new DirectoryInfo(strPath);
                FileInfo[] lstFile = sFolder.GetFiles(strRoz);


                foreach (FileInfo fileOut in lstFile)
                {
                    if (FileExist(fileOut.Directory.ToString(), fileOut.Name))
                    {
                        // Dates are stored as current-culture strings; a list from this method and
                        // one from GetFileNameListOnly line up by index only if both calls see the
                        // same files in the same order.
                        lstFileCreateDate.Add(fileOut.CreationTime.ToString());
                    }
                }
                sFolder = null;
                lstFile = null;
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile:GetFileCreateDateListOnly");
                blnRetValue = false;
            }

            return blnRetValue;
        }

        /// <summary>
        ///     Selection name bitmap files only  ( directory pricelist )
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="lstFileName"></param>
        /// <param name="intWidth"></param>
        /// <param name="intHeight"></param>
        /// <param name="lstFileNameSelected"></param>
        /// <returns></returns>
        public bool SelectionBitmapOnParam(
            string strPath,
            ref List<string> lstFileName,
            int intWidth,
            int intHeight,
            ref List<string> lstFileNameSelected)

        {
            bool blnRetValue = true;
            System.Drawing.Bitmap bm;
            string strFileName = "";

            try
            {
                for (int i = 0; i < lstFileName.Count; i++)
                {
                    strFileName = lstFileName[i];
                    // Each name is loaded from the PriceList subfolder of strPath; a missing file
                    // or a non-image throws, the loop stops, and the method returns false with the
                    // matches found so far kept.
                    bm = new System.Drawing.Bitmap(strPath + @"\PriceList\" + strFileName, true);

                    // Keeps only exact pixel matches, e.g. an image 800 wide and 600 high passes
                    // only with intWidth 800 and intHeight 600.
                    if ((bm.Size.Height == intHeight) && (bm.Size.Width == intWidth))
                    {
                        lstFileNameSelected.Add(strFileName);
                    }
                    // Disposing each bitmap releases its file before the next one is opened.
                    bm.Dispose();
                }
                bm = null;
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile:SelectionBitmapOnParam");
                blnRetValue = false;
            }

            return blnRetValue;
        }

        public string GetFileTextError(string strFileNameErr)
        {
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();

            List<string> lstTxt = new List<string>();
            Scripting.TextStream aTextStream = null;
            string strError = "";
            string strLineErr = "";

            // A missing file gives an empty string; there is no catch here, so read errors reach
            // the caller.
            if (aFile.FileExists(strFileNameErr))
            {
                aTextStream = aFile.OpenTextFile(strFileNameErr, IOMode.ForReading, false, Tristate.TristateFalse);

                while (!aTextStream.AtEndOfStream)
                {
                    strLineErr = aTextStream.ReadLine();
                    lstTxt.Add(strLineErr);
                }

                aTextStream.Close();

                for (int i = 0; i < lstTxt.Count; i++)
                {
                    // Every line gets CRLF, the last one included: lines "a" and "b" give
                    // "a\r\nb\r\n".
                    strError = strError + lstTxt[i].ToString() + "\r\n";
                }
            }

            return strError;
        }
        /// <summary>
        ///     Pobiera detale dotyczące pliku
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="strPatch"></param>
        /// <param name="strFileData"></param>
        ///  <param name="intFileSize"></param>
        ///  <param name="strFileContent"></param>       
        public void GetFileDetal(
         string strFileName,
         string strPatch,
         ref string strFileData,
         ref int intFileSize,
         ref string strFileContent

         )
        {
            // Joins folder and name as FileExist does, so the helpers below receive a full path.
            string strFullFileName = CheckShleshPath(strPatch) + strFileName;

            try
            {
                // GetCreatedateFile and GetSize throw when the file is missing, which sends
                // control to the catch; GetContent handles its own errors and returns an empty
                // string.
                strFileData = GetCreatedateFile(strFullFileName);
                intFileSize = GetSize(strFullFileName);
                strFileContent = GetContent(strFullFileName);

            }
            catch (Exception ex)
            {
                // All three outputs are reset here, including any value already set before the
                // failing call.
                strFileData = "NULL";
                intFileSize = 0;
                strFileContent = "";
                cErr.SaveErrLog(ex.Message + ":clsFile:GetFileDetal");
            }

        }

        /// <summary>
        ///     Pobiera detale dotyczące pliku z podaniem pelnej nazwy 
        /// </summary>
        /// <param name="strPatchFullFile"></param>
        /// <param name="strFileData"></param>
        ///  <param name="intFileSize"></param>
        ///  <param name="strFileContent"></param>       
        public void GetFileDetalFullPath(
         string strPatchFullFile,
         ref string strFileData,
         ref int intFileSize,
         ref string strFileContent,
         ref string strFileName,
         ref string strPathFile
         )
        {
            try
            {
                strFileData = GetCreatedateFile(strPatchFullFile);
                intFileSize = GetSize(strPatchFullFile);
                strFileContent = GetContent(strPatchFullFile);
                // Name and folder are set only on success; the catch resets the first three
                // outputs but leaves these two as the caller passed them.
                strFileName = GetFileName(strPatchFullFile);
                strPathFile = GetPathName(strPatchFullFile);
            }
            catch (Exception ex)
            {
                strFileData = "NULL";
                intFileSize = 0;
                strFileContent = "";
                cErr.SaveErrLog(ex.Message + ":clsFile:GetFileDetalFullPath");
            }

        }

        /// <summary>
        ///     Get content file
        /// </summary>
        /// <param name="strFileName">Full file name patch</param>
        /// <returns></returns>
        public string GetContent(string strFileName)
        {
            string strContentRet = "";
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();

            try
            {
                if (aFile.FileExists(strFileName))
                {
                    // FileShare.ReadWrite lets the file be read while another process has it open
                    // for writing.
                    FileStream f = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    byte[] b = new byte[f.Length];

                    f.Read(b, 0, (int)f.Length);
                    strContentRet = Convert.ToBase64String(b);
                    f.Close();
                }
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":clsFile:GetContent");
                strContentRet = "";
            }

            return strContentRet;
        }

        /// <summary>
        ///     Pobiera wielkość pliku w KB
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public int GetSizeKB(string strFileName)
        {
            int intRetValue = 0;
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
            Scripting.File aFileFull = aFile.GetFile(strFileName);

            // Convert.ToInt32 throws OverflowException for sizes above Int32.MaxValue bytes, and
            // with no catch here that reaches the caller.
            intRetValue = Convert.ToInt32(aFileFull.Size);

            // Integer division rounds down, and sizes from 1 to 1023 bytes report 1, so a
            // non-empty file never shows 0: 500 bytes give 1, 5000 give 4, 0 gives 0.
            if ((intRetValue >= 1024) || (intRetValue <= 0))
            {
                intRetValue = intRetValue / 1024;
            }
            else
            {
                intRetValue = 1;
            }

            return intRetValue;
        }

        /// <summary>
        ///     Pobiera wielkość pliku
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public int GetSize(string strFileName)
        {
            int intRetValue = 0;
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
            Scripting.File aFileFull = aFile.GetFile(strFileName);

            // Size in bytes as int; a file of 2 GB or more overflows the conversion and throws.
            intRetValue = Convert.ToInt32(aFileFull.Size);
            return intRetValue;
        }

        /// <summary>
        ///     Pobiera nazwę pliku
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public string GetFileName(string strFileName)
        {
            string strReturn = "";
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
            Scripting.File aFileFull = aFile.GetFile(strFileName);

            // GetFile raises an error for a missing file, so this works only on existing files;
            // the result is the name without its folder.
            strReturn = Convert.ToString(aFileFull.Name);
            return strReturn;
        }

        /// <summary>
        ///     Get path of the file folder
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public string GetPathName(string strFileName)
        {
            string strReturn = "";
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
            Scripting.File aFileFull = aFile.GetFile(strFileName);

            // Parent folder of the resolved path without a trailing backslash, e.g. "C:\In\a.pdf"
            // gives "C:\In".
            strReturn = aFile.GetParentFolderName(aFileFull.Path);
            return strReturn;
        }

        /// <summary>
        ///     Pobiera date utworzenia pliku
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public string GetCreatedateFile(string strFileName)
        {
            string strRetValue = "NULL";

            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
            Scripting.File aFileFull = aFile.GetFile(strFileName);
            // The "NULL" default is never returned: either the date is converted with
            // current-culture formatting or GetFile throws first.
            strRetValue = Convert.ToString(aFileFull.DateCreated);

            return strRetValue;
        }

        /// <summary>
        ///     Zwraca ilosc linii znajdujacych sie w pliku
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="strPathName"></param>
        /// <returns>Ilosc linii, 0 gdy brak pliku lub blad</returns>
        public int GetLineCountFile(string strFileName, string strPathName)
        {
            int intRetValue = 0;
            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();

            try
            {
                Scripting.TextStream aTextStream = null;

                string strAppFileName = CheckShleshPath(strPathName) + strFileName;
                string strLine = "";

                if (FileExist(strPathName, strFileName) == true)
                {
                    aTextStream = aFile.OpenTextFile(strAppFileName, IOMode.ForReading, false, Tristate.TristateFalse);

                    // Counts ReadLine calls, so an empty file gives 0 and a last line without a
                    // line break still counts: "a\r\nb" gives 2.
                    while (aTextStream.AtEndOfStream != true)
                    {
                        strLine = aTextStream.ReadLine();
                        intRetValue += 1;
                    }

                    aTextStream.Close();
                }
                else
                {
                    intRetValue = 0;
                }

            }
            catch (Exception ex)
            {

                cErr.SaveErrLog(ex.Message + ":clsFile");
                intRetValue = 0;
            }
            return intRetValue;
        }


        /// <summary>
        ///     Funkcja tworzy plik w ktorym  zostana zapisane informacja -
        ///     co podczas pracy programu DRukowania raportów w formacie pdf
        /// </summary>
        /// <param name="strFileFullName">Pelna nazwa pliku</param>
        /// <param name="lstLineFile">Linie znalezione w pliku z HOSTEM</param>
        /// <returns>TRUE - powodzenie 
        /// FALSE - nie powodzenie</returns>
        public bool MakeFilePdfPrint(
            string strFileFullName,
            ref List<string> lstLineFile,
            string strAcrobatPatch,
            string strPathName,
            ref List<string> lstRaportName,
            ref List<string> lstDocEntryDoc,
            ref List<string> lstRaportOrgOrCopy,
            ref List<string> lstPhoneNumber,
            int intUserSign,
            int intPrintKeyNew,
            string strPrinters
            )
        {
            bool blnRetValue = true;

            try
            {
                Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
                Scripting.TextStream aTextStream = null;
                int i;

                // Deleting first and then opening for appending with create set to true means the
                // file always starts empty.
                if (aFile.FileExists(strFileFullName))
                {
                    aFile.DeleteFile(strFileFullName, false);
                }

                aTextStream = aFile.OpenTextFile(strFileFullName, IOMode.ForAppending, true, Tristate.TristateFalse);

                // Five "Key;value" header lines come before the numbered rows.
                aTextStream.WriteLine("AcrobatPath;" + strAcrobatPatch);
                aTextStream.WriteLine("PathName;" + strPathName);
                aTextStream.WriteLine("UserSign;" + intUserSign.ToString());
                aTextStream.WriteLine("PrintKey;" + intPrintKeyNew.ToString());
                aTextStream.WriteLine("Printers;" + strPrinters);

                // The four parallel lists are read by the same index, so each needs at least as
                // many items as lstLineFile; a shorter one throws and the method returns false.
                for (i = 0; i < lstLineFile.Count; i++)
                {
                    // Row example: index 0, line "A1", report "R", entry "15", "O" and an empty
                    // phone give "0;A1.pdf;R;15;O;;".
                    aTextStream.WriteLine(
                        i.ToString() + ";" +
                        lstLineFile[i] + ".pdf;" +
                        lstRaportName[i] + ";" +
                        lstDocEntryDoc[i] + ";" +
                        lstRaportOrgOrCopy[i] + ";" +
                        lstPhoneNumber[i] + ";"
                        );
                }

                aTextStream.Close();
            }
            catch (Exception ex)
            {
                blnRetValue = false;
                cErr.SaveErrLog(ex.Message + ":MakeFilePdfPrint:clsFile");
            }

            return blnRetValue;
        }

        /// <summary>
        ///     Funkcja tworzy plik w ktorym  zostana zapisane informacja -
        ///     co podczas pracy programu DRukowania Tarcz w formacie pdf
        /// </summary>
        /// <param name="strFileFullName">Pelna nazwa pliku</param>
        /// <returns>TRUE - powodzenie 
        /// FALSE - nie powodzenie</returns>
        public bool MakeFilePdfPrintTar(
            string strFileFullName,
            string strAcrobatPatch,
            int intUserSign,
            int intPrintKey,
            string strPrinters,
            ref List<string[]> lstPrintDoc
            )
        {
            bool blnRetValue = true;

            try
            {
                Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
                Scripting.TextStream aTextStream = null;
                int i;
                int intCabinetID = 0;
                int intPictureId = 0;
                int intMPIPrintId = 0;
                int intPrintCount = 0;
                string strErrorPost = "";
                string strErrorPdf = "";
                string strFileName = "";

                if (aFile.FileExists(strFileFullName))
                {
                    aFile.DeleteFile(strFileFullName, false);
                }

                // Same delete-then-append start as MakeFilePdfPrint, followed by four header lines
                // without the PathName line.
                aTextStream = aFile.OpenTextFile(strFileFullName, IOMode.ForAppending, true, Tristate.TristateFalse);

                aTextStream.WriteLine("AcrobatPath;" + strAcrobatPatch);
                aTextStream.WriteLine("UserSign;" + intUserSign.ToString());
                aTextStream.WriteLine("PrintKey;" + intPrintKey.ToString());
                aTextStream.WriteLine("Printers;" + strPrinters);

                for (i = 0; i < lstPrintDoc.Count; i++)
                {
                    // Each row needs at least six items; the first four must parse as integers in
                    // the current culture, so "07" is written as 7, while an empty or non-numeric
                    // text throws FormatException and ends the method with false.
                    intCabinetID = Convert.ToInt32(lstPrintDoc[i][0]);
                    intPictureId = Convert.ToInt32(lstPrintDoc[i][1]);
                    intMPIPrintId = Convert.ToInt32(lstPrintDoc[i][2]);
                    intPrintCount = Convert.ToInt32(lstPrintDoc[i][3]);
                    strErrorPost = lstPrintDoc[i][4];
                    strErrorPdf = lstPrintDoc[i][5];

                    aTextStream.WriteLine(
                        i.ToString() + ";" +
                        strFileName + ";" +
                        intCabinetID.ToString() + ";" +
                        intPictureId.ToString() + ";" +
                        intMPIPrintId.ToString() + ";" +
                        intPrintCount.ToString() + ";"
                        );
                }

                aTextStream.Close();
            }
            catch (Exception ex)
            {
                blnRetValue = false;
                cErr.SaveErrLog(ex.Message + ":MakeFilePdfPrintTar:clsFile");
            }

            return blnRetValue;
        }

        /// <summary>
        ///     Delete file dialog like hostname
        /// </summary>
        /// <param name="strPatchCommanDialog"></param>
        /// <param name="strHostName"></param>
        public void DeleteFileLike(string strPatchCommanDialog, string strHostName)
        {
            List<string[]> lstFile = new List<string[]>();

            // GetFileNameList reads each .txt file's content as well; if it returns false, nothing
            // is deleted, not even files it already listed.
            if (GetFileNameList(strPatchCommanDialog, "txt", ref lstFile))
            {
                for (int i = 0; i < lstFile.Count; i++)
                {
                    // The prefix is the text before the first underscore: "PC01_job.txt" matches
                    // host "PC01", while "PC01.txt" stays whole and does not; the comparison is
                    // case-sensitive.
                    string[] strTmpName = lstFile[i][0].Split('_');

                    if (strTmpName[0] == strHostName)
                    {
                        DeleteFile(strPatchCommanDialog, lstFile[i][0]);
                    }
                }
            }
        }

        /// <summary>
        ///     Change file name only if file exist
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strFileNameOld"></param>
        /// <param name="strFileNameNew"></param>
        /// <returns></returns>
        public bool ChangeFileName(string strPath, string strFileNameOld, string strFileNameNew)
        {
            bool blnRetValue = true;

            Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
            string strPathFileOld = CheckShleshPath(strPath) + strFileNameOld;
            string strPathFileNew = CheckShleshPath(strPath) + strFileNameNew;

            try
            {
                if (aFile.FileExists(strPathFileOld))
                {
                    // The rename is a copy with overwrite followed by a forced delete, so an
                    // existing file with the new name is replaced; if the delete fails, both files
                    // remain and the result is false.
                    aFile.CopyFile(strPathFileOld, strPathFileNew, true);
                    aFile.DeleteFile(strPathFileOld, true);

                }
                else
                {
                    blnRetValue = false;
                }
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":ChangeFileName:clsFile");
                blnRetValue = false;
            }

            return blnRetValue;
        }

        public void FileFromSQLQuery(string strSQL)
        {

        }

        public bool GetFolderName(string strPathName, ref List<string> lstFolderName, string strSearchPattern)
        {
            bool blnRetValue = true;

            try
            {
                Scripting.FileSystemObject aFile = new Scripting.FileSystemObjectClass();
                DirectoryInfo sFolder;
                DirectoryInfo[] sFolderAll;

                // A missing root folder returns true with nothing added.
                if (aFile.FolderExists(strPathName))
                {
                    sFolder = new DirectoryInfo(strPathName);
                    // AllDirectories searches the whole tree and only Name is stored, so folders
                    // with the same name in different branches appear more than once, without
                    // their location.
                    sFolderAll = sFolder.GetDirectories(strSearchPattern, SearchOption.AllDirectories);

                    foreach (DirectoryInfo s in sFolderAll)
                    {
                        lstFolderName.Add(s.Name);
                    }
                }

            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":GetFolderName:clsFile");
                blnRetValue = false;
            }

            return blnRetValue;
        }
    }//Koniec klasy
}
