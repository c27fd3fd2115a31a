/*
 * Checks the licence window frmInfo and the mailer clsSendMail. A key request is validated, shown
 * and saved to a file named after the host, next to the executable. Mail settings are read from
 * registry values. Mail with a key file attached is sent to local SMTP servers, and the delivered
 * messages are read back from maildir folders. Private form members are reached through
 * TestHelper's Field and Call, and tests that write the key file or registry values remove or
 * restore them.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static MergePdfFile.Tests.TestHelper;

namespace MergePdfFile.Tests
{
    public class LicenceWindowTests
    {
        // Serwer aiosmtpd uruchamiany przez .ci/run (patrz README)
        private const int SMTP_PORT = 2525;
        /// <summary>
        /// Messages from the plain server land as files in the new subfolder of this maildir, which
        /// every test and run shares, so each test picks out its own message by a unique attachment
        /// name.
        /// </summary>
        private const string SMTP_MAILDIR = "/tmp/mergepdf-mail";
        // Serwer z STARTTLS i AUTH (tests/smtp_tls.py, uruchamiany przez .ci/run): hasło przyjmuje tylko po STARTTLS,
        // certyfikat dla localhost zaufany w Mono na czas testów
        private const int SMTP_TLS_PORT = 2526;
        private const string SMTP_TLS_MAILDIR = "/tmp/mergepdf-mail-tls";

        private static readonly string mstrExeFolder = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// There is one file name per machine, so a key file left from an earlier run would be read
        /// as this one's; the tests that look at it delete it before clicking.
        /// </summary>
        private static readonly string mstrKeyFile = Path.Combine(mstrExeFolder, "LicKey_" + Dns.GetHostName() + ".txt");

        // Okno licencji otwierane przyciskiem klucza z uruchomionego okna głównego
        private static frmInfo OpenInfo()
        {
            StartForm().Dispose();
            var oInfo = new frmInfo();
            oInfo.Show();
            // DoEvents runs the messages queued by Show before the test reads or fills the
            // window's fields.
            Application.DoEvents();
            return oInfo;
        }

        /// <summary>
        /// Fills every company field with valid sample data and ticks saving to disc, leaving only
        /// name and email to the caller, the two fields the validation test varies.
        /// </summary>
        private static frmInfo OpenInfo(string strName, string strEmail)
        {
            var oInfo = OpenInfo();
            Field<TextBox>(oInfo, "txtCompanyName").Text = strName;
            Field<TextBox>(oInfo, "txtCompanyLicTradNum").Text = "123-456-78-90";
            Field<TextBox>(oInfo, "txtCompanyEmail").Text = strEmail;
            Field<TextBox>(oInfo, "txtCompantyPhone").Text = "601 234 567";
            Field<CheckBox>(oInfo, "chkSaveOnDisc").Checked = true;
            return oInfo;
        }

        [Fact]
        public void RequestKeyIsMadeAndSavedOnDisc()
        {
            File.Delete(mstrKeyFile);
            using (var oInfo = OpenInfo("Firma Testowa", "biuro@firma.online"))
            {
                Assert.False(Field<GroupBox>(oInfo, "frmCryptData").Visible);
                Assert.Contains("Wersja: 0.1     Data kompilacji:2014-06-04", Field<TextBox>(oInfo, "lblInfoData").Text);

                // Generating the key must bring up exactly one message box, which has to be closed
                // for PerformClick to return.
                Assert.Equal(1, CloseMessageBoxes(() => Field<Button>(oInfo, "btnGenerateKey").PerformClick()));

                // The file is read and deleted at once, so a failing assertion below leaves no key
                // file for the other tests.
                string[] strLines = File.ReadAllLines(mstrKeyFile);
                File.Delete(mstrKeyFile);
                Assert.Contains("Nazwa Firmy:Firma Testowa", strLines);
                Assert.Contains("Nip:123-456-78-90", strLines);
                Assert.Contains("E-mail:biuro@firma.online", strLines);
                Assert.Contains("Telefon:601 234 567", strLines);
                Assert.Contains("Komputer:" + Dns.GetHostName(), strLines);
                string strKey = Field<TextBox>(oInfo, "txtHardwareKey").Text;
                Assert.NotEqual("", strKey);
                // The key is the file's last line, written as "Klucz:" plus the text shown in
                // txtHardwareKey, after the labelled company and computer lines.
                Assert.Equal("Klucz:" + strKey, strLines.Last());
                Assert.Equal("", Field<TextBox>(oInfo, "txtCompanyName").Text);
                Assert.Equal("", Field<TextBox>(oInfo, "txtCompanyEmail").Text);
            }
        }

        [Fact]
        public void WrongCompanyDataGivesNoKey()
        {
            File.Delete(mstrKeyFile);
            // Two bad inputs: an empty company name, and an email with no @ sign; each must show
            // one message, leave the key box empty and write no file.
            foreach (var strData in new[] { new[] { "", "biuro@firma.pl" }, new[] { "Firma Testowa", "biuro-firma.pl" } })
            {
                using (var oInfo = OpenInfo(strData[0], strData[1]))
                {
                    Assert.Equal(1, CloseMessageBoxes(() => Field<Button>(oInfo, "btnGenerateKey").PerformClick()));
                    Assert.Equal("", Field<TextBox>(oInfo, "txtHardwareKey").Text);
                    Assert.False(File.Exists(mstrKeyFile));
                }
            }
        }

        [Fact]
        public void KeyIsMailedWithAttachment()
        {
            // The GUID keeps the attachment name unique, so Single below finds only this run's
            // message in the shared maildir.
            string strFileName = "LicKey_mail_" + Guid.NewGuid().ToString("N") + ".txt";
            File.WriteAllText(Path.Combine(mstrExeFolder, strFileName), "Klucz:ABC");
            using (var oInfo = OpenInfo())
            {
                // Private mail fields of frmInfo are set by reflection so the window sends to the
                // local plain server on SMTP_PORT, with one recipient, no user and no password.
                var oFields = new[] {
                    new object[] { "mstrMailFrom", "licencje@ralnomex.test" }, new object[] { "mstrMailTo", "Licencje" },
                    new object[] { "mstrMailTo1", "odbiorca@ralnomex.test" }, new object[] { "mstrMailTo2", "" }, new object[] { "mstrMailTo3", "" },
                    new object[] { "mstrMailSmtp", "localhost" }, new object[] { "mintMailSmtpPort", SMTP_PORT },
                    new object[] { "mstrMailUser", "" }, new object[] { "mstrMailPassword", "" } };
                foreach (var oField in oFields)
                {
                    typeof(frmInfo).GetField((string)oField[0], System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(oInfo, oField[1]);
                }

                // SendMailInLic is given only the bare name of the file written next to the
                // executable.
                Assert.True((bool)Call(oInfo, "SendMailInLic", strFileName));
            }
            File.Delete(Path.Combine(mstrExeFolder, strFileName));

            // The subject is expected as a MIME encoded word: the UTF-8 bytes of the text in
            // Base64, between =?utf-8?B? and ?=.
            string strSubject = "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes("Licencja MergePdfFile")) + "?=";
            string strMail = Directory.GetFiles(Path.Combine(SMTP_MAILDIR, "new")).Select(File.ReadAllText)
                .Single(s => s.Contains("FileName=\"" + strFileName + "\""));
            Assert.Contains("Subject: " + strSubject, strMail);
            // The attachment body is expected Base64-encoded, so the test looks for the Base64 of
            // its content.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Klucz:ABC")), strMail);
        }

        [Fact]
        public void MailSettingsAreReadFromTheRegistry()
        {
            var cAppIni = new clsAppIni();
            var cCrypt = new clsCrypt();
            // Each value is saved in the form DecryptString gives, which
            // CryptRoundTripOfStoredValues shows EcryptString turns back into the plain value; CSM
            // is saved empty.
            string[] strKeys = { "MS", "MP", "CSM" };
            string[] strValues = { cCrypt.DecryptString("localhost"), cCrypt.DecryptString(SMTP_PORT.ToString()), "" };
            // Old values are read first and written back in finally, so the registry is left as it
            // was even when an assertion fails.
            string[] strOld = Array.ConvertAll(strKeys, cAppIni.GetRejestrValue);
            try
            {
                for (int i = 0; i < strKeys.Length; i++)
                {
                    cAppIni.SaveRejestrValue(strKeys[i], strValues[i]);
                }
                using (var oInfo = OpenInfo())
                {
                    // With a server and port stored, the send-by-mail box is enabled and the
                    // window holds the decrypted server name and port.
                    Assert.True(Field<CheckBox>(oInfo, "chkSendOnMail").Enabled);
                    Assert.Equal("localhost", Field<string>(oInfo, "mstrMailSmtp"));
                    Assert.Equal(SMTP_PORT, Field<int>(oInfo, "mintMailSmtpPort"));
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
        public void SendAfterAFailedSendIsReportedWithTheNewAttachment()
        {
            string strFileName = "LicKey_ponownie_" + Guid.NewGuid().ToString("N") + ".txt";
            string strFolder = NewFolder();
            // One clsSendMail serves both sends, so the test shows that the second send reads the
            // attachment from disc again and does not reuse the first content.
            var cSendMail = new clsSendMail { EmailFrom = "", SMTPServer = "localhost", SMTPPort = SMTP_PORT };
            cSendMail.AddEmailTo("odbiorca@ralnomex.test");
            cSendMail.AddAtachment(strFolder + @"\" + strFileName);
            int intErr = 0;
            string strErr = "";

            // bez nadawcy serwer odrzuca wysyłkę
            File.WriteAllText(Path.Combine(strFolder, strFileName), "Klucz:STARY");
            Assert.False(cSendMail.SendMail(ref intErr, ref strErr));

            File.WriteAllText(Path.Combine(strFolder, strFileName), "Klucz:NOWY");
            cSendMail.EmailFrom = "licencje@ralnomex.test";
            Assert.True(cSendMail.SendMail(ref intErr, ref strErr));

            string strMail = Directory.GetFiles(Path.Combine(SMTP_MAILDIR, "new")).Select(File.ReadAllText)
                .Single(s => s.Contains("FileName=\"" + strFileName + "\""));
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Klucz:NOWY")), strMail);
            Assert.DoesNotContain(Convert.ToBase64String(Encoding.UTF8.GetBytes("Klucz:STARY")), strMail);
        }

        [Fact]
        public void PasswordIsSentOnlyOverTls()
        {
            string strFileName = "LicKey_tls_" + Guid.NewGuid().ToString("N") + ".txt";
            string strFolder = NewFolder();
            File.WriteAllText(Path.Combine(strFolder, strFileName), "Klucz:TLS");
            var cSendMail = new clsSendMail { EmailFrom = "licencje@ralnomex.test", SMTPServer = "localhost", SMTPPort = SMTP_TLS_PORT, SMTPUser = "licencje", SMTPPass = "haslo" };
            cSendMail.AddEmailTo("odbiorca@ralnomex.test");
            cSendMail.AddAtachment(strFolder + @"\" + strFileName);
            int intErr = 0;
            string strErr = "";

            // Both the connection test and the send must log in with the password on the TLS
            // server; strErr is shown if the send fails.
            Assert.True(cSendMail.TestConnectToSmtp("licencje", "localhost", SMTP_TLS_PORT, "haslo", "licencje@ralnomex.test"));
            Assert.True(cSendMail.SendMail(ref intErr, ref strErr), strErr);
            Assert.Single(Directory.GetFiles(Path.Combine(SMTP_TLS_MAILDIR, "new")), s => File.ReadAllText(s).Contains("FileName=\"" + strFileName + "\""));
            // nazwa serwera inna niż w certyfikacie: bez logowania, błąd połączenia
            Assert.False(cSendMail.TestConnectToSmtp("licencje", "127.0.0.1", SMTP_TLS_PORT, "haslo", "licencje@ralnomex.test"));
        }

        [Fact]
        public void SendMailFailuresAreReported()
        {
            // Listening on port 0 makes the system pick a free port; stopping the listener at once
            // leaves a port where nothing answers, so every connection there fails.
            var oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            int intPort = ((IPEndPoint)oListener.LocalEndpoint).Port;
            oListener.Stop();

            var cSendMail = new clsSendMail { EmailFrom = "licencje@ralnomex.test", SMTPServer = "localhost", SMTPPort = intPort };
            cSendMail.AddEmailTo("odbiorca@ralnomex.test");
            int intErr = 0;
            string strErr = "";
            Assert.False(cSendMail.SendMail(ref intErr, ref strErr));
            Assert.NotEqual("", strErr);
            Assert.False(cSendMail.TestConnectToSmtp("", "localhost", intPort, "", "licencje@ralnomex.test"));

            // załącznik, którego nie ma: nic nie idzie do serwera, błąd mówi o załączniku
            cSendMail.SMTPPort = SMTP_PORT;
            cSendMail.AddAtachment(Path.Combine(NewFolder(), "brak.txt"));
            Assert.False(cSendMail.SendMail(ref intErr, ref strErr));
            Assert.Contains("MakeAtachmentOnFile", strErr);
        }
    }
}
