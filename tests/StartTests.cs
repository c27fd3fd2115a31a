/*
 * Checks the main form as StartForm opens it with no valid licence, the rejection of a wrong
 * unlock code and the merge settings read back from the registry. It then tests clsMain's licence
 * check against global date values, the clsCrypt round trip and culture-independent number parsing
 * in clsPublicSQL.TDouble. Tests that change registry values or the thread culture restore them in
 * finally.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static MergePdfFile.Tests.TestHelper;

namespace MergePdfFile.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsExpiredDemoLicenceAndDisabledMerge()
        {
            using (var oForm = StartForm())
            {
                Assert.Equal("Scalanie plików pdf - Ralnomex Informatyka 2013", oForm.Text);
                // Without a valid licence the merge button is disabled and lblInfo shows the
                // missing-licence text.
                Assert.False(Field<Button>(oForm, "btnMergeStart").Enabled);
                Assert.Equal("Brak ważnej licencji - Kontakt kontakt@pdfmerge.example", Field<Label>(oForm, "lblInfo").Text);
                Assert.Equal("Build:2014-06-04", Field<Label>(oForm, "lblInfoCompile").Text);
            }
        }

        [Fact]
        public void WrongCodeIsClearedAndUnlocksNothing()
        {
            using (var oForm = StartForm())
            {
                var txtCode = Field<TextBox>(oForm, "txtCode");
                txtCode.Text = "zlykod";
                // OnKeyDown is protected, so it is invoked by reflection to act as an Enter press
                // in the code box, which raises its KeyDown handlers.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(txtCode, new object[] { new KeyEventArgs(Keys.Return) });

                Assert.Equal("", txtCode.Text);
                Assert.False(Field<Button>(oForm, "btnMergeStart").Enabled);
                Assert.Equal("", Field<GroupBox>(oForm, "frmFirm").Text);
            }
        }

        [Fact]
        public void SavedMergeSettingsAreReadBackAtNextStart()
        {
            var cAppIni = new clsAppIni();
            string[] strKeys = { "Source", "Destination", "DescPageNumber", "PageCount" };
            // PageCount "N" must come back as an unticked box, and the label text must come back
            // as typed.
            string[] strValues = { NewFolder(), NewFolder(), "Str.", "N" };
            string[] strOld = Array.ConvertAll(strKeys, cAppIni.GetRejestrValue);
            try
            {
                for (int i = 0; i < strKeys.Length; i++)
                {
                    cAppIni.SaveRejestrValue(strKeys[i], strValues[i]);
                }
                using (var oForm = StartForm())
                {
                    Assert.Equal(strValues[0], Field<TextBox>(oForm, "txtSource").Text);
                    Assert.Equal(strValues[1], Field<TextBox>(oForm, "txtDestination").Text);
                    Assert.Equal("Str.", Field<TextBox>(oForm, "txtPdfDescPageNumber").Text);
                    Assert.False(Field<CheckBox>(oForm, "chkPageCount").Checked);
                }
            }
            finally
            {
                for (int i = 0; i < strKeys.Length; i++)
                {
                    cAppIni.SaveRejestrValue(strKeys[i], strOld[i]);
                }
            }
        }

        [Fact]
        public void LicenceCheckRefusesWithTheCodesOwnDates()
        {
            // These are the global values the check reads: an end date in the past, a client end
            // date 31 days ahead and a 30-day demo.
            clsPublicVariables.gstrAppWersion = "0.1";
            clsPublicVariables.gstrAppDateEndToUse = "2015-01-30";
            clsPublicVariables.gstrAppDateEndToUseClient = DateTime.Now.AddDays(31).ToString();
            clsPublicVariables.gintDayDemoWersion = 30;
            var cMain = new clsMain();
            string strMessage = "";

            // The two flags choose the message: false,true and true,false give the expired-demo
            // text, and false,false gives the missing-registration text with its trailing space.
            Assert.False(cMain.TestLicenceOnApplication(false, true, ref strMessage));
            Assert.Equal("Wygasła licencja wersji demonstracyjnej", strMessage);

            Assert.False(cMain.TestLicenceOnApplication(false, false, ref strMessage));
            Assert.Equal("Brak rejestracji aplikacji ", strMessage);

            // Cleared so that the third message cannot be the one left by the second call.
            strMessage = "";
            Assert.False(cMain.TestLicenceOnApplication(true, false, ref strMessage));
            Assert.Equal("Wygasła licencja wersji demonstracyjnej", strMessage);
        }

        [Fact]
        public void CryptRoundTripOfStoredValues()
        {
            var cCrypt = new clsCrypt();
            string strPrefix = "";
            // The samples are a date and time with its separators, a one-letter value, a two-digit
            // value and a 60-character value containing a colon; the stored form must hold no
            // colon, and EcryptString must give the value back.
            foreach (string strValue in new[] { DateTime.Now.ToString(), "Y", "12", new string('x', 60) + "1:2" })
            {
                string strStored = cCrypt.DecryptString(strValue);
                Assert.DoesNotContain(":", strStored);
                Assert.Equal(strValue, cCrypt.EcryptString(strStored, ref strPrefix));
            }
        }

        [Fact]
        public void TDoubleTakesDotOrCommaWhateverTheCulture()
        {
            var cSQL = new clsPublicSQL();
            var oCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The empty name is the invariant culture, with a dot for decimals, and pl-PL uses
                // a comma; both must read either separator, and text that is no number gives 0.
                foreach (string strCulture in new[] { "", "pl-PL" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(strCulture);
                    Assert.Equal(1.5, cSQL.TDouble("1.5"));
                    Assert.Equal(2.25, cSQL.TDouble("2,25"));
                    Assert.Equal(0, cSQL.TDouble("abc"));
                }
            }
            finally
            {
                // The culture belongs to the thread, so it is put back for tests that run on that
                // thread later.
                Thread.CurrentThread.CurrentCulture = oCulture;
            }
        }
    }
}
