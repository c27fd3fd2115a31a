/*
 * Drives clsMergePdf from listing to output. GetFilePdfToMerge picks files of a folder by name
 * parts, and SortFileToMerge orders them by the number after the first underscore. MergePdfFile
 * then joins them into one PDF in the destination folder, optionally numbering pages and writing
 * an ini list of the merged files. The output is read back with PdfPig and compared page by page,
 * and the last test checks clsFile.GetContent on a file another stream holds open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;
using static MergePdfFile.Tests.TestHelper;

namespace MergePdfFile.Tests
{
    public class MergePdfTests
    {
        [Fact]
        public void MergesEveryPdfOfTheFolderWithPageNumbersAndIniList()
        {
            string strSource = NewFolder();
            string strDest = NewFolder();
            // The second attachment is written first and in Letter size, so the result shows both
            // the sorting and that each page keeps its own size: Letter is 612 points wide, A4
            // about 595.
            MakePdf(Path.Combine(strSource, "Zalacznik_2_b.pdf"), "drugi", 1, PageSize.Letter);
            MakePdf(Path.Combine(strSource, "Zalacznik_1_a.pdf"), "pierwszy", 2, PageSize.A4);

            var cMergePdf = new clsMergePdf();
            var lstFiles = new List<string>();
            var lstSorted = new List<string>();
            string strErr = "";
            Assert.True(cMergePdf.GetFilePdfToMerge(strSource, ref lstFiles, "", ""));
            Assert.True(cMergePdf.SortFileToMerge(ref lstFiles, ref lstSorted));
            // Both flags are true: pages are numbered after the label "Strona:" and the ini list
            // is written; the test without page numbers turns both off and gets neither.
            Assert.True(cMergePdf.MergePdfFile(ref lstSorted, strSource, strDest, "Wynik", true, "Strona:", "", true, ref strErr));

            using (var oPdf = PdfDocument.Open(Path.Combine(strDest, "Wynik.pdf")))
            {
                // Two pages plus one make 3, so the labels run from 1/3 to 3/3, e.g. "Strona:2/3"
                // on the second page.
                Assert.Equal(3, oPdf.NumberOfPages);
                Assert.Contains("pierwszyp1", oPdf.GetPage(1).Text);
                Assert.Contains("Strona:2/3", oPdf.GetPage(2).Text);
                var oLast = oPdf.GetPage(3);
                Assert.Contains("drugip1", oLast.Text);
                Assert.Contains("Strona:3/3", oLast.Text);
                Assert.Equal(612, oLast.Width, 0);
            }
            // There is one line per merged file, in merge order; only the endings are checked, so
            // whether the lines carry a folder is left open.
            string[] strIni = File.ReadAllLines(Path.Combine(strDest, "Wynik.ini"));
            Assert.Equal(2, strIni.Length);
            Assert.EndsWith("Zalacznik_1_a.pdf", strIni[0]);
            Assert.EndsWith("Zalacznik_2_b.pdf", strIni[1]);
        }

        [Fact]
        public void RotatedPagesAreMergedUprightOnTheirTurnedSize()
        {
            string strSource = NewFolder();
            string strDest = NewFolder();
            var lstFiles = new List<string>();
            // Each source is an A4 page of 595 by 842 points turned by /Rotate 90 or 270, and its
            // merged page must be 842 wide and 595 high, the size the page shows when turned.
            foreach (int intRotation in new[] { 90, 270 })
            {
                var oBuilder = new PdfDocumentBuilder();
                var oPage = oBuilder.AddPage(PageSize.A4);
                oPage.AddText("obrot", 12, new PdfPoint(50, 700), oBuilder.AddStandard14Font(Standard14Font.Helvetica));
                oPage.SetRotation(new PageRotationDegrees(intRotation));
                lstFiles.Add("Zalacznik_" + intRotation + "_a.pdf");
                File.WriteAllBytes(Path.Combine(strSource, lstFiles.Last()), oBuilder.Build());
            }
            string strErr = "";

            // The list goes unsorted straight to MergePdfFile, and page i+1 is matched with
            // lstFiles[i]; page numbers and the ini list are off.
            Assert.True(new clsMergePdf().MergePdfFile(ref lstFiles, strSource, strDest, "Wynik", false, "Strona:", "", false, ref strErr));

            using (var oPdf = PdfDocument.Open(Path.Combine(strDest, "Wynik.pdf")))
            {
                for (int i = 0; i < lstFiles.Count; i++)
                {
                    using (var oSource = PdfDocument.Open(Path.Combine(strSource, lstFiles[i])))
                    {
                        // strona wyniku wygląda jak obrócona strona źródłowa: ten sam rozmiar i położenie liter
                        var oOut = oPdf.GetPage(i + 1);
                        Assert.Equal(842, oOut.Width, 0);
                        Assert.Equal(595, oOut.Height, 0);
                        // Letter start points are rounded to whole points before the two pages are
                        // compared in reading order.
                        Func<Letter, string> Position = l => Math.Round(l.StartBaseLine.X) + ";" + Math.Round(l.StartBaseLine.Y);
                        Assert.Equal(oSource.GetPage(1).Letters.Select(Position), oOut.Letters.Select(Position));
                    }
                }
            }
        }

        [Fact]
        public void GetFilePdfToMergeFiltersByNameParts()
        {
            string strSource = NewFolder();
            // The files are empty, so only names are filtered, and the .txt file is never listed.
            foreach (string strName in new[] { "Zalacznik_1_a.pdf", "Zalacznik_2_Biling.pdf", "Inny_3_c.pdf", "Zalacznik_4_d.txt" })
            {
                File.WriteAllText(Path.Combine(strSource, strName), "");
            }
            var cMergePdf = new clsMergePdf();

            var lstAttach = new List<string>();
            // Matching ignores case: with "zalacznik" given, the biling file is left out along
            // with the Inny file; with only "biling" given, that file is the only one listed.
            cMergePdf.GetFilePdfToMerge(strSource, ref lstAttach, "zalacznik", "biling");
            Assert.Equal(new[] { "Zalacznik_1_a.pdf" }, lstAttach);

            var lstBiling = new List<string>();
            cMergePdf.GetFilePdfToMerge(strSource, ref lstBiling, "", "biling");
            Assert.Equal(new[] { "Zalacznik_2_Biling.pdf" }, lstBiling);

            var lstAll = new List<string>();
            cMergePdf.GetFilePdfToMerge(strSource, ref lstAll, "", "");
            Assert.Equal(new[] { "Inny_3_c.pdf", "Zalacznik_1_a.pdf", "Zalacznik_2_Biling.pdf" }, lstAll.OrderBy(s => s));
        }

        [Fact]
        public void SortFileToMergeOrdersByNumberAfterFirstUnderscore()
        {
            var cMergePdf = new clsMergePdf();
            // Sorting is numeric: 10 comes after 2, where plain text order would put "10" first.
            var lstIn = new List<string> { "Zalacznik_10_a.pdf", "Zalacznik_2_b.pdf", "Zalacznik_1_c.pdf" };
            var lstOut = new List<string>();
            Assert.True(cMergePdf.SortFileToMerge(ref lstIn, ref lstOut));
            Assert.Equal(new[] { "Zalacznik_1_c.pdf", "Zalacznik_2_b.pdf", "Zalacznik_10_a.pdf" }, lstOut);

            // numer załącznika z dwunastu cyfr
            var lstLong = new List<string> { "Zalacznik_139616300004_2012_05_18_rejestr_902_01526.pdf", "Zalacznik_139616300003_2012_05_18_rejestr_902_01527.pdf" };
            Assert.True(cMergePdf.SortFileToMerge(ref lstLong, ref lstOut));
            Assert.Equal(new[] { lstLong[1], lstLong[0] }, lstOut);

            var lstNoNumber = new List<string> { "bez_numeru.pdf" };
            // After the first underscore there is only "numeru.pdf", which holds no number, so the
            // sort reports false.
            Assert.False(cMergePdf.SortFileToMerge(ref lstNoNumber, ref lstOut));
        }

        [Fact]
        public void MergeOfEmptyListIsRefused()
        {
            var lstEmpty = new List<string>();
            string strErr = "";
            Assert.False(new clsMergePdf().MergePdfFile(ref lstEmpty, NewFolder(), NewFolder(), "Wynik", true, "Strona:", "", true, ref strErr));
            Assert.Equal("Brak plików do scalenia", strErr);
        }

        [Fact]
        public void MergeWithoutPageNumbersDrawsNoText()
        {
            string strSource = NewFolder();
            string strDest = NewFolder();
            MakePdf(Path.Combine(strSource, "Zalacznik_1_a.pdf"), "tylko", 1, PageSize.A4);
            var lstFiles = new List<string> { "Zalacznik_1_a.pdf" };
            string strErr = "";

            Assert.True(new clsMergePdf().MergePdfFile(ref lstFiles, strSource, strDest, "Wynik", false, "Strona:", "", false, ref strErr));

            using (var oPdf = PdfDocument.Open(Path.Combine(strDest, "Wynik.pdf")))
            {
                // The page text equals the source text exactly, so no page number was drawn, and
                // no ini file was written.
                Assert.Equal("tylkop1", oPdf.GetPage(1).Text);
            }
            Assert.False(File.Exists(Path.Combine(strDest, "Wynik.ini")));
        }

        [Fact]
        public void GetContentReadsAFileHeldOpenByAReader()
        {
            string strFile = Path.Combine(NewFolder(), "Zalacznik_1_a.pdf");
            File.WriteAllText(strFile, "abc");
            // The open stream lets others only read, so GetContent must open the file for reading
            // while allowing it to be read by others; "abc" is expected as its Base64, YWJj.
            using (new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.Equal(Convert.ToBase64String(Encoding.ASCII.GetBytes("abc")), new clsFile().GetContent(strFile));
            }
        }
    }
}
