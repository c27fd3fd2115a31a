/*
 * Merges a list of PDF files from one folder into a single PDF, optionally stamping each page with
 * a running "n/total" counter, and offers helpers to pick and order the source files.
 * GetFilePdfToMerge filters a folder's PDF names by two substrings, SortFileToMerge orders those
 * names by the number between the first two underscores, and MergePdfFile then concatenates the
 * files in list order. Page totals are counted in a first pass so the counter can show the total
 * while pages are copied. The public instance methods report failure through their bool result and
 * the error log rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace MergePdfFile
{
    class clsMergePdf
    {
        private const string CLASE_NAME = "clsMergePdf";

        #region Declaration area

        private clsFile cFile;
        private clsPublicSQL cSQL;
        private clsError cErr;
        private clsAppIni cAppIni;

        #endregion
        #region Constructor

        /// <summary>
        /// Each instance builds its own helpers, which the methods below use for path handling and
        /// error logging.
        /// </summary>
        public clsMergePdf()
        {
            cFile = new clsFile();
            cSQL = new clsPublicSQL();
            cErr = new clsError();
            cAppIni = new clsAppIni();
        }
        #endregion
        #region Public function

        #region MergePdfFile

        /// <summary>
        /// Returns true once every page of every listed file has been written to
        /// strDestFileName.pdf in strDestFilePath; on an empty list or any exception it returns
        /// false and sets strErrDesc. Files are merged in list order, and names in the list are
        /// relative to strSourceFilePath.
        /// </summary>
        public bool MergePdfFile(ref List<String> lstFileToMerge, String strSourceFilePath, String strDestFilePath, String strDestFileName, bool blnSourceFileLog, String strPdfPageCountInfo, String strPdfPageCountInfoLic, bool blnPdfPageCount, ref String strErrDesc)
        {
            bool blnOk = false;
            int intFileIndex = 0;
            FileStream fsDestFile = null;
            try
            {
                // Rough right-edge offset for the counter text, about 4.5 units per prefix
                // character plus one per suffix character; e.g. a 5-character prefix and a
                // 3-character suffix give 22.5, which Convert.ToInt32 rounds to 22, plus 3 = 25,
                // so the text ends at x = 75.
                Int32 intPdfInfoMarginX = Convert.ToInt32(strPdfPageCountInfo.Length * 4.5) + strPdfPageCountInfoLic.Length;
                // The merged PDF and the optional source-name log share the destination folder and
                // base name, differing only in extension.
                String strFileNameWithPath = cFile.CheckShleshPath(strDestFilePath) + strDestFileName + ".pdf";
                String strAddToFileLog = cFile.CheckShleshPath(strDestFilePath) + strDestFileName + ".ini";

                strSourceFilePath = cFile.CheckShleshPath(strSourceFilePath);

                var filename = new String[lstFileToMerge.Count];

                if (lstFileToMerge.Count > 0)
                {

                    for (int i = 0; i < lstFileToMerge.Count; i++)
                    {
                        // When logging is on, each full source path is appended to the .ini log
                        // before any merging starts, so the log lists the inputs even if the merge
                        // later fails.
                        filename[i] = strSourceFilePath  + lstFileToMerge[i];
                        if (blnSourceFileLog == true)
                        {
                            cErr.SaveLogFile(filename[i], strAddToFileLog);
                        }
                    }

                    // Pages are counted in a separate pass because the counter on every page needs
                    // the final total; a missing or unreadable file fails here, before the output
                    // file is created.
                    int intTotalPage = 0;
                    for (int i = 0; i < filename.Length; i++)
                    {
                        intTotalPage = intTotalPage + CountPageNo(filename[i]);
                    }

                    // The first file's first page sets the initial document size; each later page
                    // resets the size before NewPage, so mixed page sizes are kept.
                    PdfReader reader = new PdfReader(filename[intFileIndex]);
                    int intPageCount = reader.NumberOfPages;
                    Document doc = new Document(reader.GetPageSizeWithRotation(1));
                    PdfWriter writer = PdfWriter.GetInstance(doc, fsDestFile = new FileStream(strFileNameWithPath, FileMode.Create));

                    doc.Open();

                    PdfContentByte cb = writer.DirectContent;
                    var intMergedPageNo = 0;
                    // The outer loop walks the files and the inner loop copies pages 1 to
                    // NumberOfPages of the current reader; intMergedPageNo keeps counting across
                    // files for the counter.
                    while (intFileIndex < filename.Length)
                    {
                        var intPageNo = 0;
                        while (intPageNo < intPageCount)
                        {
                            intMergedPageNo++;
                            intPageNo++;
                            doc.SetPageSize(reader.GetPageSizeWithRotation(intPageNo));
                            doc.NewPage();
                            PdfImportedPage page = writer.GetImportedPage(reader, intPageNo);
                            int rotation = reader.GetPageRotation(intPageNo);
                            // Pages rotated by 90 or 270 degrees are placed through a quarter-turn
                            // transform, offset by the rotated page height or width so the content
                            // falls inside the page; other rotations are drawn as they are at the
                            // origin.
                            if (rotation == 90 || rotation == 270)
                            {

                                //obrót treści strony o 90 lub 270 stopni na stronę o obróconym rozmiarze
                                if (rotation == 90) cb.AddTemplate(page, 0f, -1f, 1f, 0f, 0f, reader.GetPageSizeWithRotation(intPageNo).Height);
                                else cb.AddTemplate(page, 0f, 1f, -1f, 0f, reader.GetPageSizeWithRotation(intPageNo).Width, 0f);
                                if (blnPdfPageCount == true)
                                {

                                    // The counter is drawn as right-aligned 10-point Helvetica
                                    // ending at x = 50 + intPdfInfoMarginX, 44 units above the
                                    // page bottom, e.g. "Page 3/12" for the third merged page of
                                    // twelve.
                                    BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);

                                    cb.BeginText();

                                    cb.SetFontAndSize(bf, 10);
                                    cb.ShowTextAligned(Element.ALIGN_RIGHT, strPdfPageCountInfo + intMergedPageNo + "/" + intTotalPage + strPdfPageCountInfoLic, 50 + intPdfInfoMarginX, 44, 0);

                                    cb.EndText();
                                }

                            }
                            else
                            {

                                cb.AddTemplate(page, 0f, 0f);
                                if (blnPdfPageCount == true)
                                {

                                    BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);

                                    cb.BeginText();

                                    cb.SetFontAndSize(bf, 10);
                                    cb.ShowTextAligned(Element.ALIGN_RIGHT, strPdfPageCountInfo + intMergedPageNo + "/" + intTotalPage + strPdfPageCountInfoLic, 50 + intPdfInfoMarginX, 44, 0);

                                    cb.EndText();
                                }
                            }

                        }
                        // The next reader is opened only while files remain, so the loop ends
                        // after the last file without indexing past the array.
                        intFileIndex++;
                        if (intFileIndex < filename.Length)
                        {
                            reader = new PdfReader(filename[intFileIndex]);
                            intPageCount = reader.NumberOfPages;
                        }
                    }
                    // Closing the document finishes writing the output PDF.
                    doc.Close();
                    blnOk = true;
                }
                else
                {
                    blnOk = false;
                    strErrDesc = "Brak plików do scalenia";
                }
            }
            catch (System.Exception Exp)
            {
                cErr.SaveErrLog(Exp.Message + ":clsMergePdf:GetFileNameListOnly");
                strErrDesc = Exp.Message;
                blnOk = false;
                //plik scalenia nie zostaje otwarty po błędzie
                if (fsDestFile != null) fsDestFile.Close();
            }

            return blnOk;
        }

        #endregion

        #region CountPageNo

        /// <summary>
        /// Opens the file only to read its page count; an unreadable file throws to the caller.
        /// </summary>
        public static int CountPageNo(String strFileName)
        {
            var reader = new PdfReader(strFileName);
            return reader.NumberOfPages;
        }


       

        #endregion

        #region Swap

        /// <summary>
        /// Exchanges ar[first] and ar[first + 1]; first + 1 must be a valid index.
        /// </summary>
        public static void Swap(String[] ar, int first)
        {
            String temp;

            temp = ar[first];
            ar[first] = ar[first + 1];
            ar[first + 1] = temp;
        } 
        #endregion

        #region GetFilePdfToMerge

        /// <summary>
        /// Appends to lstFilePdfToMerge, without clearing it, the names of PDF files in
        /// strSourceFilePath that match two case-insensitive substring rules: with strIndexOfFile1
        /// set, a name must contain it and, if strIndexOfFile2 is set, must not contain
        /// strIndexOfFile2; with only strIndexOfFile2 set, a name must contain it; with both empty,
        /// every name is taken. For example, "inv" and "copy" keep "INV_1.pdf" but drop
        /// "inv_1_copy.pdf".
        /// </summary>
        public bool GetFilePdfToMerge(String strSourceFilePath, ref List<String> lstFilePdfToMerge, String strIndexOfFile1, String strIndexOfFile2)
        {
            bool blnOk = true;
            List<String> lstSourceFile = new List<String>();

            try
            {
                cFile.GetFileNameListOnly(strSourceFilePath, "pdf", ref lstSourceFile);
                for (int i = 0; i < lstSourceFile.Count; i++)
                {
                    var strFileName = lstSourceFile[i].ToLower();
                    if (strIndexOfFile1.Length > 0)
                    {
                        if (strFileName.IndexOf(strIndexOfFile1.ToLower()) >= 0 && (strIndexOfFile2.Length == 0 || strFileName.IndexOf(strIndexOfFile2.ToLower()) < 0))
                        {
                            lstFilePdfToMerge.Add(lstSourceFile[i]);
                        }
                    }

                    if (strIndexOfFile1.Length == 0 )
                    {
                        if (strIndexOfFile2.Length > 0 && strFileName.IndexOf(strIndexOfFile2.ToLower()) >= 0)
                        {
                            lstFilePdfToMerge.Add(lstSourceFile[i]);
                        }
                    }

                    if (strIndexOfFile1.Length == 0 && strIndexOfFile2.Length == 0)
                    {
                        lstFilePdfToMerge.Add(lstSourceFile[i]);
                    }
                        
                }
            }
            catch (System.Exception Exp)
            {
                cErr.SaveErrLog(Exp.Message + ":clsMergePdf:GetFilePdfToMerge");
                blnOk = false;
            }

            return blnOk;
        }

        #endregion

        #region SortFileToMerge

        /// <summary>
        /// Copies lstTabFileIn into a new lstTabFileOut ordered by the number between the first and
        /// second underscore of each name, e.g. "scan_12_a.pdf" gives 12 and sorts after
        /// "scan_9_b.pdf". An empty list, a name without two underscores or a non-numeric part
        /// throws inside the try, so the method logs and returns false with lstTabFileOut
        /// unchanged.
        /// </summary>
        public bool SortFileToMerge(ref  List<String> lstTabFileIn, ref List<String> lstTabFileOut)
        {
            bool blnOk = true;
            var intFirstEntry = 0;
            String[] tabTemp = new string[lstTabFileIn.Count];

            try
            {
                //przerzucam pliki z all do tablicy tymaczaowej
                for (int i = 0; i < lstTabFileIn.Count; i++)
                {
                    tabTemp[i] = lstTabFileIn[i];
                }

                //upewnij sie co do pirwszego
                String strFirstNameRest = tabTemp[intFirstEntry].Substring(tabTemp[intFirstEntry].IndexOf("_") + 1);
                String strFirstNumber = strFirstNameRest.Substring(0, strFirstNameRest.IndexOf("_"));

                String strNameRest1 = "";
                String strNameRest2 = "";

                String strNumber1 = "";
                String strNumber2 = "";

                //sort
                for (int i = 1; i < tabTemp.Length; i++)
                {
                    // Bubble sort: each of the Length - 1 passes compares every adjacent pair and
                    // swaps only when the left number is larger, so equal numbers keep their input
                    // order.
                    for (int j = 0; j < tabTemp.Length - 1; j++)
                    {
                        strNameRest1 = tabTemp[j].Substring(tabTemp[j].IndexOf("_") + 1);
                        strNumber1 = strNameRest1.Substring(0, strNameRest1.IndexOf("_"));

                        strNameRest2 = tabTemp[j + 1].Substring(tabTemp[j + 1].IndexOf("_") + 1);
                        strNumber2 = strNameRest2.Substring(0, strNameRest2.IndexOf("_"));

                        if (Convert.ToInt64(strNumber1) > Convert.ToInt64(strNumber2))
                        {
                            Swap(tabTemp, j);
                        }

                    }
                }

                lstTabFileOut = new List<String>();

                //dane do jednowymiarowej
                for (int i = 0; i < tabTemp.Length; i++)
                {
                    lstTabFileOut.Add(tabTemp[i]);
                }
                    
            }
            catch (System.Exception Exp)
            {
                cErr.SaveErrLog(Exp.Message + ":clsMergePdf:SortFileToMerge");
                blnOk = false;
            }

            return blnOk;
        }
        #endregion

        #endregion

    }

}
