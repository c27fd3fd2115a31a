/*
 * Helpers for xUnit tests of the merge form: reflection reads private fields and calls private
 * methods, a WinForms timer closes message boxes raised during an action, and other helpers make
 * unique temp folders and multi-page PDF files via PdfPig. The assembly attribute runs tests one
 * at a time, so the timer sees only the forms of the current test.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MergePdfFile.Tests
{
    static class TestHelper
    {
        // Prywatne pole formularza (kontrolki z InitializeComponent)
        public static T Field<T>(object oForm, string strName)
        {
            // An unknown name makes GetField return null, so this throws NullReferenceException
            // instead of returning a default.
            return (T)oForm.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);
        }

        public static object Call(object oForm, string strName, params object[] args)
        {
            // Void methods yield null; exceptions thrown inside the invoked method arrive wrapped
            // in TargetInvocationException.
            return oForm.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oForm, args);
        }

        // Wykonuje akcję, zamykając każdy MessageBox, który pokaże kod; zwraca ich liczbę
        public static int CloseMessageBoxes(Action oAction)
        {
            int intClosed = 0;
            // A Windows Forms timer ticks only while messages are pumped, which the modal loop of
            // a shown message box does, so boxes are checked every 100 ms.
            var oTimer = new Timer { Interval = 100 };
            oTimer.Tick += (s, e) =>
            {
                foreach (Form oForm in Application.OpenForms)
                {
                    if (oForm.GetType().Name == "MessageBoxForm")
                    {
                        oForm.Close();
                        intClosed++;
                        // Closing changes Application.OpenForms, so enumeration stops after one
                        // box per tick.
                        break;
                    }
                }
            };
            oTimer.Start();
            try
            {
                oAction();
            }
            finally
            {
                // Stopped even when the action throws, so later tests get no stray ticks.
                oTimer.Stop();
            }
            return intClosed;
        }

        // Start okna głównego jak w Program.Main (zdarzenie Load ustawia dane aplikacji)
        public static frmMergePdf StartForm()
        {
            var oForm = new frmMergePdf();
            oForm.Show();
            Application.DoEvents();
            return oForm;
        }

        public static string NewFolder()
        {
            // Format "N" gives 32 hex digits without hyphens.
            string strPath = Path.Combine(Path.GetTempPath(), "mergepdf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strPath);
            return strPath;
        }

        // Plik pdf o podanej liczbie stron, na każdej stronie napis "<strMarker>p<numer>"
        public static void MakePdf(string strFile, string strMarker, int intPages, PageSize oSize)
        {
            var oBuilder = new PdfDocumentBuilder();
            var oFont = oBuilder.AddStandard14Font(Standard14Font.Helvetica);
            for (int i = 1; i <= intPages; i++)
            {
                // For marker "A", page 2 reads "Ap2" at size 12, at point (50, 500).
                oBuilder.AddPage(oSize).AddText(strMarker + "p" + i, 12, new PdfPoint(50, 500), oFont);
            }
            File.WriteAllBytes(strFile, oBuilder.Build());
        }
    }
}
