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

        public bool MergePdfFile(ref List<String> lstFileToMerge, String strSourceFilePath, String strDestFilePath, String strDestFileName, bool blnSourceFileLog, String strPdfPageCountInfo, String strPdfPageCountInfoLic, bool blnPdfPageCount, ref String strErrDesc)
        {
            bool blnOk = false;
            int intTotalPages = 0;
            try
            {
                Int32 intFilPathMarginX = 0;
                intFilPathMarginX = Convert.ToInt32(strPdfPageCountInfo.Length * 4.5) + strPdfPageCountInfoLic.Length;
                String strFileNameWithPath = cFile.CheckShleshPath(strDestFilePath) + strDestFileName + ".pdf";
                String strAddToFileLog = cFile.CheckShleshPath(strDestFilePath) + strDestFileName + ".ini";

                strSourceFilePath = cFile.CheckShleshPath(strSourceFilePath);

                var filename = new String[lstFileToMerge.Count];

                if (lstFileToMerge.Count > 0)
                {

                    for (int i = 0; i < lstFileToMerge.Count; i++)
                    {
                        filename[i] = strSourceFilePath  + lstFileToMerge[i];
                        if (blnSourceFileLog == true)
                        {
                            cErr.SaveLogFile(filename[i], strAddToFileLog);
                        }
                    }

                    int intTotalPage = 0;
                    for (int i = 0; i < filename.Length; i++)
                    {
                        intTotalPage = intTotalPage + CountPageNo(filename[i]);
                    }

                    intTotalPages = 0;
                    PdfReader reader = new PdfReader(filename[intTotalPages]);
                    int intPageCount = reader.NumberOfPages;
                    Document doc = new Document(reader.GetPageSizeWithRotation(1));
                    PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(strFileNameWithPath, FileMode.Create));

                    doc.Open();

                    PdfContentByte cb = writer.DirectContent;
                    var i2 = 0;
                    while (intTotalPages < filename.Length)
                    {
                        var intPageNo = 0;
                        while (intPageNo < intPageCount)
                        {
                            i2++;
                            intPageNo++;
                            doc.SetPageSize(reader.GetPageSizeWithRotation(intPageNo));
                            doc.NewPage();
                            PdfImportedPage page = writer.GetImportedPage(reader, intPageNo);
                            int rotation = reader.GetPageRotation(intPageNo);
                            if (rotation == 90 || rotation == 270)
                            {

                                //obrót treści strony o 90 lub 270 stopni na stronę o obróconym rozmiarze
                                if (rotation == 90) cb.AddTemplate(page, 0f, -1f, 1f, 0f, 0f, reader.GetPageSizeWithRotation(intPageNo).Height);
                                else cb.AddTemplate(page, 0f, 1f, -1f, 0f, reader.GetPageSizeWithRotation(intPageNo).Width, 0f);
                                if (blnPdfPageCount == true)
                                {

                                    PdfContentByte cb1;
                                    BaseFont bf3 = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
                                                    
                                    cb1 = cb;
                                    cb1.BeginText();
                                        
                                    cb1.SetFontAndSize(bf3, 10);
                                    cb1.ShowTextAligned(Element.ALIGN_RIGHT, strPdfPageCountInfo + i2 + "/" + intTotalPage + strPdfPageCountInfoLic, 50 + intFilPathMarginX, 44, 0);
              
                                    cb1.EndText();    
                                }

                            }
                            else
                            {

                                cb.AddTemplate(page, 0f, 0f);
                                if (blnPdfPageCount == true)
                                {

                                    PdfContentByte cb1;
                                    BaseFont bf3 = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

                                    cb1 = cb;
                                    cb1.BeginText();

                                    cb1.SetFontAndSize(bf3, 10);
                                    cb1.ShowTextAligned(Element.ALIGN_RIGHT, strPdfPageCountInfo + i2 + "/" + intTotalPage + strPdfPageCountInfoLic, 50 + intFilPathMarginX, 44, 0);

                                    cb1.EndText();
                                }
                            }

                        }
                        intTotalPages++;
                        if (intTotalPages < filename.Length)
                        {
                            reader = new PdfReader(filename[intTotalPages]);
                            intPageCount = reader.NumberOfPages;
                        }
                    }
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
            }

            return blnOk;
        }

        #endregion

        #region CountPageNo

        public static int CountPageNo(String strFileName)
        {
            var reader = new PdfReader(strFileName);
            return reader.NumberOfPages;
        }


       

        #endregion

        #region Swap

        public static void Swap(String[] ar, int first)
        {
            String temp;

            temp = ar[first];
            ar[first] = ar[first + 1];
            ar[first + 1] = temp;
        } 
        #endregion

        #region GetFilePdfToMerge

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
                        if (strFileName.IndexOf(strIndexOfFile1.ToLower()) >= 0 && strFileName.IndexOf(strIndexOfFile2.ToLower()) <= 0)
                        {
                            lstFilePdfToMerge.Add(lstSourceFile[i]);
                        }
                    }

                    if (strIndexOfFile1.Length == 0 )
                    {
                        if (strFileName.IndexOf(strIndexOfFile2.ToLower()) > 0)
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

        public bool SortFileToMerge(ref  List<String> lstTabFileIn, ref List<String> lstTabFileOut)
        {
            bool blnOk = true;
            var intRetEntryName = 0;
            String[] tabTemp = new string[lstTabFileIn.Count];

            try
            {
                //przerzucam pliki z all do tablicy tymaczaowej
                for (int i = 0; i < lstTabFileIn.Count; i++)
                {
                    tabTemp[i] = lstTabFileIn[i];
                }

                //upewnij sie co do pirwszego
                String strTemp = tabTemp[intRetEntryName].Substring(tabTemp[intRetEntryName].IndexOf("_") + 1);
                String strTemp2 = strTemp.Substring(0, strTemp.IndexOf("_"));

                String strTemp3 = "";
                String strTemp4 = "";

                String strTemp5 = "";
                String strTemp6 = "";

                //sort
                for (int i = 1; i < tabTemp.Length; i++)
                {
                    for (int j = 0; j < tabTemp.Length - 1; j++)
                    {
                        strTemp3 = tabTemp[j].Substring(tabTemp[j].IndexOf("_") + 1);
                        strTemp5 = strTemp3.Substring(0, strTemp3.IndexOf("_"));

                        strTemp4 = tabTemp[j + 1].Substring(tabTemp[j + 1].IndexOf("_") + 1);
                        strTemp6 = strTemp4.Substring(0, strTemp4.IndexOf("_"));

                        if (Convert.ToInt64(strTemp5) > Convert.ToInt64(strTemp6))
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
