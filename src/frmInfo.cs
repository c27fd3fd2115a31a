/*
 * Shows application info and lets the user build a licence key from machine data and company
 * details, which can be saved next to the executable or mailed out. frmInfo_Load creates the
 * helper objects and calls GetParamReg. GetParamReg checks the stored mail settings and the daily
 * send counter, and enables mailing only after a test SMTP connection succeeds.
 * btnGenerateKey_Click validates the company fields and hands them to GenerateLicencyKey. That
 * method builds and scrambles the key, then writes it with SaveKeyOnDisc and optionally sends it
 * with SendMailInLic, updating the counter values in the registry. A hidden panel reverses the
 * scrambling and writes the result as a .reg file.
 */
using System;
using System.Drawing;
using System.Net;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Scripting;
using System.Net.Mail;

namespace MergePdfFile
{
    public class frmInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// The helper objects are created in frmInfo_Load, not in the constructor, so every handler
        /// below assumes Load has already run.
        /// </summary>
        private clsCrypt    cCrypt;

        private clsAppIni   cAppIni;
        private clsError    cErr;

        private clsSendMail cSendMail;
        private clsPublicSQL cSQL;
        private clsFile      cFile;

        /// <summary>
        /// Mail settings are filled only by GetParamReg, after a successful SMTP test.
        /// SendMailInLic reads them, and it can only be reached once that has happened.
        /// </summary>
        private string mstrMailUser;
        private string mstrMailSmtp;
        private int    mintMailSmtpPort;
        private string mstrMailPassword;
        private string mstrMailFrom;
        private string mstrMailTo;
        private string mstrSubject;

        /// <summary>
        /// Extra recipients; MA2 and MA3 have no built-in fallback, so they may stay empty.
        /// </summary>
        private string mstrMailTo1;
        private string mstrMailTo2;
        private string mstrMailTo3;

        private System.Windows.Forms.GroupBox frmInfoData;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtHardwareKey;
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.Button btnGenerateKey;
        private System.Windows.Forms.CheckBox chkSaveOnDisc;
        private System.Windows.Forms.CheckBox chkSendOnMail;
        private System.Windows.Forms.Label lblDataKeyD;
        private System.Windows.Forms.Label lblDataKeyL;
        private System.Windows.Forms.Label LblInfo;
        private System.Windows.Forms.TextBox lblInfoData;
        private System.Windows.Forms.GroupBox frmCryptData;
        private System.Windows.Forms.TextBox txtValueA;
        private System.Windows.Forms.Button btnDecrypt;
        private System.Windows.Forms.Button btnCrypt;
        private System.Windows.Forms.TextBox txtValueB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtKeyOut;
        private System.Windows.Forms.TextBox txtKeyIn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button txtGenKeyOut;
        private System.Windows.Forms.CheckBox chkSaveKeyInOnDisc;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCompantyPhone;
        private System.Windows.Forms.TextBox txtCompanyEmail;
        private System.Windows.Forms.TextBox txtCompanyLicTradNum;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;

        /// <summary>
        /// Appended to each error log entry so that entries from this form can be told apart.
        /// </summary>
        private string FORM_NAME = "frmInfo";

        private System.ComponentModel.IContainer components = null;

        public frmInfo()
        {
            InitializeComponent();
        }

        private void frmInfo_Load(object sender, System.EventArgs e)
        {
            cCrypt   = new clsCrypt();
            cAppIni  = new clsAppIni();
            cErr     = new clsError();
            cSendMail = new clsSendMail();
            cSQL      = new clsPublicSQL();
            cFile     = new clsFile();


            // Mailing stays off unless GetParamReg finds complete settings, the counter allows a
            // send and the SMTP test passes.
            chkSendOnMail.Enabled = false;

            // The creation date and its caption appear only after a key has been generated.
            lblDataKeyD.Text    = "";
            lblDataKeyL.Visible = false;

            string strInfo;

            // The crypt panel shows only when both flags are set. Height 435 reveals the group
            // placed at y=217, while 250 cuts it off.
            if(clsPublicVariables.gblnInfoFormCryptActive)
            {
                if(clsPublicVariables.gblnAppDebagProduct)
                {
                    frmCryptData.Visible = true;
                    this.Height = 435;
                }
                else
                {
                    frmCryptData.Visible = false;
                    this.Height = 250;
                }
            }
            else
            {
                frmCryptData.Visible = false;
                this.Height = 250;
            }


            // The result is ignored; what matters are the side effects, which fill the mail fields
            // and may enable chkSendOnMail.
            if (GetParamReg())
            {

            }


            // Builds the info box text: product name, a contact line, then version and build date,
            // separated by CRLF.
            strInfo = Application.ProductName + "\r\n";
            strInfo += "Ralnomex Informatyka     kontakt:www.ralnomex.com.pl\r\n" +
                       "Wersja: " + clsPublicVariables.gstrAppWersion +
                       "     Data kompilacji:" + clsPublicVariables.gstrDateCompilation+ "\r\n";

            lblInfoData.Text = strInfo;
        }


        /// <summary>
        /// The button captioned for coding passes the input through DecryptString, the same call
        /// this form uses before writing values to the registry.
        /// </summary>
        private void btnCrypt_Click(object sender, EventArgs e)
        {
            
            string strValueA = "";
            string strValueB = "";

            strValueA  = txtValueA.Text.Trim();
            strValueB = cCrypt.DecryptString(strValueA);

            txtValueB.Text = strValueB;
        }

        /// <summary>
        /// The button captioned for decoding uses EcryptString, the call used when reading registry
        /// values back. The key table output is discarded.
        /// </summary>
        private void btnDecrypt_Click(object sender, EventArgs e)
        {
            string strValueA = "";
            string strValueB = "";
            string strEcryptTable = "";

            strValueA = txtValueA.Text.Trim();
            strValueB = cCrypt.EcryptString(strValueA, ref strEcryptTable);


            txtValueB.Text = strValueB;
        }


        /// <summary>
        /// Reads the mail settings and the send-counter values from the registry and passes each
        /// through EcryptString. Empty settings fall back to built-in strings. The mail fields are
        /// stored only when every check passes. The return value is false on every path, so callers
        /// must rely on the side effects instead.
        /// </summary>
        private bool GetParamReg()
        {
            bool functionReturnValue = false;

            string strKeyTable = "";
            string strTbl;

            string strMU;
            string strMS;
            string strMP;
            string strMPS;
            string strMF;
            string strMT;
            string strMSU;

            string strMA1;
            string strMA2;
            string strMA3;

            string strMailCount = "";
            string strLastDateMail = "";
            string strCurrentDate = "";
            int intMailCount;

            // Builds today as yyyy-MM-dd by padding with "0" and keeping the right two characters.
            // Month 3 gives "03"; month 12 gives "012", which becomes "12".
            strCurrentDate = System.DateTime.Now.Year.ToString() + "-" +  cSQL.Right("0" + System.DateTime.Now.Month.ToString(), 2) + "-" + cSQL.Right("0" + System.DateTime.Now.Day.ToString(), 2);

            try
            {
                // pobranie wartości z rejestru (rozkodowanie niżej)

                strMU  = cAppIni.GetRejestrValue("MU");

                strMS  = cAppIni.GetRejestrValue("MS");
                strMP  = cAppIni.GetRejestrValue("MP");
                strMPS = cAppIni.GetRejestrValue("MPS");
                strMF  = cAppIni.GetRejestrValue("MF");
                strMT  = cAppIni.GetRejestrValue("MT");
                strMSU = cAppIni.GetRejestrValue("MSU");

                strMA1 = cAppIni.GetRejestrValue("MA1");
                // MA2 and MA3 are decoded straight from the registry with no fallback, so an empty
                // stored value stays empty.
                strMA2 = cCrypt.EcryptString(cAppIni.GetRejestrValue("MA2"), ref strKeyTable);
                strMA3 = cCrypt.EcryptString(cAppIni.GetRejestrValue("MA3"), ref strKeyTable);

                // wartości wbudowane, gdy brak ich w rejestrze
                if (strMU == "") strMU ="2922234974surgCmrsdo1frp1tp";
                if (strMS == "") strMS ="1;;;1722;;;;;8vpws1mrsdo1frp1tp";
                if (strMP == "") strMP = "21172263;458";
                if (strMPS == "") strMPS ="2922236432surg78(";
                if (strMF == "") strMF ="2922233643surgCmrsdo1frp1tp";
                if (strMT == "") strMT ="292223;;32Nrqwurod#z|gdqle$qeke~}rs{iks$1$Osqtpixehof";
                if (strMSU == "") strMSU="132325;;;988PhujhSgiIloh";

                if (strMA1 == "") strMA1 ="292223;7;;;4surgCmrsdo1frp1tp";

                // All values go through EcryptString only after the fallbacks are applied, so
                // built-in strings and registry strings are handled the same way. The same
                // strKeyTable is passed by ref to each call.
                strMU  = cCrypt.EcryptString(strMU, ref strKeyTable);
                strMS  = cCrypt.EcryptString(strMS, ref strKeyTable);
                strMP  = cCrypt.EcryptString(strMP, ref strKeyTable);
                strMPS = cCrypt.EcryptString(strMPS, ref strKeyTable);
                strMF  = cCrypt.EcryptString(strMF, ref strKeyTable);
                strMT  = cCrypt.EcryptString(strMT, ref strKeyTable);
                strMSU = cCrypt.EcryptString(strMSU, ref strKeyTable);

                strMA1 = cCrypt.EcryptString(strMA1, ref strKeyTable);


                strMailCount =  cCrypt.EcryptString(cAppIni.GetRejestrValue("SSM"), ref strKeyTable);
                strLastDateMail = cCrypt.EcryptString(cAppIni.GetRejestrValue("LDSM"), ref strKeyTable);

                // A missing last-send date is treated as today, so the date comparison below
                // cannot pass on its own and the counter decides.
                if (strLastDateMail == "")
                {
                    strLastDateMail = strCurrentDate;
                }

                // CSM holds the send count. An empty or non-numeric value counts as 0.
                strTbl = cCrypt.EcryptString(cAppIni.GetRejestrValue("CSM"), ref strKeyTable);
                intMailCount = 0;
                if (strTbl != "")
                {
                    if (cSQL.IsNumeric(strTbl))
                    {
                       intMailCount = Convert.ToInt32(strTbl);
                    }
                }


                // Six core settings must be present, plus at least one of the three extra
                // recipients. The subject (MSU) is not part of this check.
                if ((strMU != "" && strMS != "" && strMP != "" && strMPS != "" && strMF != "" && strMT != "") &&
                     (strMA1 != "" || strMA2 != "" || strMA3 != ""))
                {

                    // A send is allowed when nothing has been counted yet or the last send was on
                    // an earlier day. For example, a count of 1 with a last date of today skips
                    // the whole block.
                    if ( intMailCount < 1 || Convert.ToDateTime(strCurrentDate) > Convert.ToDateTime(strLastDateMail))
                    {
                       
                        // Convert.ToInt32 on the port throws if MP is not numeric; the catch below
                        // logs that. The fields are copied only when the test connection succeeds.
                        if (cSendMail.TestConnectToSmtp(strMU, strMS, Convert.ToInt32(strMP), strMPS, strMF))
                        {
                            chkSendOnMail.Enabled  = true;

                            mstrMailUser     = strMU;
                            mstrMailSmtp     = strMS;
                            mintMailSmtpPort = Convert.ToInt32(strMP);
                            mstrMailPassword = strMPS;
                            mstrMailFrom     = strMF;
                            mstrMailTo       = strMT;
                            mstrSubject      = strMSU;

                            mstrMailTo1       = strMA1;
                            mstrMailTo2       = strMA2;
                            mstrMailTo3       = strMA3;

                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Any failure, including a bad date or port string, is logged and leaves mailing
                // disabled.
                cErr.SaveErrLog(ex.Message + ":GetParamReg:" + FORM_NAME);
                functionReturnValue = false;
            }

            return functionReturnValue;
        }


        /// <summary>
        /// Validates the company fields in a fixed order. IsCheckExists stops later checks, so only
        /// the first problem is reported, and each failing field except the name gets focus.
        /// </summary>
        private void btnGenerateKey_Click(object sender, EventArgs e)
        {
            string strCompanyName = "";
            string strCompanyLicTradNum = "";
            string strCompanyEmail = "";
            string strCompanyPhone = "";

            string strMessage = "";

            bool IsCheckExists = true;


            strCompanyName = txtCompanyName.Text.Trim();
            strCompanyLicTradNum = txtCompanyLicTradNum.Text.Trim();
            strCompanyEmail = txtCompanyEmail.Text.Trim();
            strCompanyPhone = txtCompantyPhone.Text.Trim();

            // An empty name only sets the message; it does not move focus.
            if (strCompanyName.Length == 0)
            {
                IsCheckExists = false;
                strMessage = "Brak podanej nazwy firmy";
            }

            if (strCompanyLicTradNum.Length == 0 && IsCheckExists)
            {
                IsCheckExists = false;
                strMessage = "Brak podanego nip-u firmy";
                txtCompanyLicTradNum.Select();
            }

            // Dashes and spaces are removed before the numeric test, so "123-456-32-18" is tested
            // as "1234563218".
            if (strCompanyLicTradNum.Length > 0 && IsCheckExists != false && !(cSQL.IsNumeric(strCompanyLicTradNum.Replace("-", "").Replace(" ", ""))))
            {
                IsCheckExists = false;
                strMessage = "Błąd podanego nip-u firmy";
                txtCompanyLicTradNum.Select();
            }

            if (strCompanyEmail.Length == 0 && IsCheckExists)
            {
                IsCheckExists = false;
                strMessage = "Brak podanego adresu kontaktowego E-mail";
                txtCompanyEmail.Select();
            }

            // Format checking is left to cSQL.IsEmail; this runs only for a non-empty address that
            // passed every earlier check.
            if (strCompanyEmail.Length > 0 && IsCheckExists != false && !(cSQL.IsEmail(strCompanyEmail)))
            {
                IsCheckExists = false;
                strMessage = "Bład podanego adresu kontaktowego E-mail";
                txtCompanyEmail.Select();
            }

            if (strCompanyPhone.Length == 0 && IsCheckExists)
            {
                IsCheckExists = false;
                strMessage = "Brak podanego kontaktowego numeru telefonu";
                txtCompantyPhone.Select();
            }

            if (strCompanyPhone.Length > 0 && IsCheckExists != false && !(cSQL.IsNumeric(strCompanyPhone.Replace("-", "").Replace(" ", ""))))
            {
                IsCheckExists = false;
                strMessage = "Błąd podanego kontaktowego numeru telefonu";
                txtCompantyPhone.Select();
            }

            if (IsCheckExists)
            {
                GenerateLicencyKey(strCompanyName, strCompanyLicTradNum, strCompanyEmail, strCompanyPhone);
            }
            else //--> brak danych firmy
            {
                // Shows the first validation message.
                MessageBox.Show(null, strMessage, "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }

        }


        /// <summary>
        /// Builds a key from a timestamp, the product name and GetHardwareKey, passes it through
        /// DecryptString, adds ten random digits, then inserts a random letter before every fifth
        /// character. The result is displayed, and optionally saved and mailed.
        /// </summary>
        private void GenerateLicencyKey(string strCompanyName, string strCompanyLicTradNum, string strCompanyEmail, string strCompanyPhone)
        {


            System.Random ra = new Random();

            // ra.Next(1, 100) gives 1..99, padded to two digits: 7 becomes "07". The five values
            // together add exactly 10 characters, which txtGenKeyOut_Click later strips off.
            string strValue1 = cSQL.Right("00" + ra.Next(1, 100).ToString(), 2);
            string strValue2 = cSQL.Right("00" + ra.Next(1, 100).ToString(), 2);
            string strValue3 = cSQL.Right("00" + ra.Next(1, 100).ToString(), 2);
            string strValue4 = cSQL.Right("00" + ra.Next(1, 100).ToString(), 2);
            string strValue5 = cSQL.Right("00" + ra.Next(1, 100).ToString(), 2);
            string strHardwareKey ="";
            string strHardwareKeyCrypt;
            string strHardwareKeyCryptModyfi;
            string strRandomChar;

            string strAppName = "";
            string strDateKeyTabl;
            string strAppHardwareKeyTabl;
            string strKeyTableTabl = "";
            string strLastDateMailTabl = "";
            string strKeyFileName = "";
            string strMailCount;

            // Each backslash in the hardware string is doubled before it enters the key.
            strHardwareKey = GetHardwareKey().Replace("\\","\\\\");


            strAppName = Application.ProductName;
            // Stamp format is yyyy-MM-dd g HH:mm, which is 10 + 3 + 5 = 18 characters. Left(...,
            // 18) therefore keeps it whole.
            strDateKeyTabl = cSQL.Left(System.DateTime.Now.Year.ToString() + "-" + cSQL.Right("0" +  System.DateTime.Now.Month.ToString(), 2) + "-" + cSQL.Right("0" +  System.DateTime.Now.Day.ToString(), 2) + " g " + 
                                              cSQL.Right("0" +  System.DateTime.Now.Hour.ToString(), 2) + ":" +  cSQL.Right("0" +  System.DateTime.Now.Minute.ToString(), 2), 18);
            strAppHardwareKeyTabl = strDateKeyTabl + " " + strAppName + "+" + strHardwareKey;

            // Date only, saved as LDSM after a successful mail so that GetParamReg and the
            // checkbox handler can compare days.
            strLastDateMailTabl = System.DateTime.Now.Year.ToString() + "-" + cSQL.Right("0" + System.DateTime.Now.Month.ToString(), 2) + "-" + cSQL.Right("0" + System.DateTime.Now.Day.ToString(), 2);

            strHardwareKeyCrypt = cCrypt.DecryptString(strAppHardwareKeyTabl) + strValue1 + strValue2  + strValue3 + strValue4 + strValue5;

            strHardwareKeyCryptModyfi = "";
            strRandomChar = "";

            bool IsCheckControl = false;

            //---------------------------- Generowanie flagi kodujacej ---------------------

            int i = 0;

            // Before each index divisible by 5, a random letter is inserted. "ABCDEFG" becomes
            // "xABCDEyFG", so every block of six has the inserted letter first, which is the
            // layout txtGenKeyOut_Click assumes.
            while (i < strHardwareKeyCrypt.Length)
            {
                strRandomChar = "";

                if (i % 5 == 0)
                {
                    // ra.Next(65, 120) yields codes 65..119, covering 'A' through 'w', including a
                    // few punctuation characters between the upper and lower case letters.
                    strRandomChar = Convert.ToString(Convert.ToChar(ra.Next(65, 120)));
                }

                strHardwareKeyCryptModyfi = strHardwareKeyCryptModyfi + strRandomChar + strHardwareKeyCrypt.Substring(i, 1);

                i++;
            }


            // --> wywodanie wygenerowanego klucza 
            txtHardwareKey.Text = strHardwareKeyCryptModyfi;

            // Shows the stamp that was built into this key.
            lblDataKeyD.Text = strDateKeyTabl;
            lblDataKeyL.Visible = true;


            //--> zapis na dysk
            if (chkSaveOnDisc.Checked)
            {
                // On success the checkbox is cleared so a second click does not save again.
                if (SaveKeyOnDisc(strHardwareKeyCryptModyfi, ref strKeyFileName, strCompanyName, strCompanyLicTradNum, strCompanyEmail, strCompanyPhone))
                {
                    MessageBox.Show(null, "Klucz licencji został wygenerowany i zapisany na dysku", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    chkSaveOnDisc.Checked = false;
                    IsCheckControl = true;
                }
            }

            //--> wysylka maila
            if (chkSendOnMail.Checked)
            {
                // The mail path writes the file itself, even if the disk option was not chosen,
                // because the mail attaches that same file by name.
                if (SaveKeyOnDisc(strHardwareKeyCryptModyfi, ref strKeyFileName, strCompanyName, strCompanyLicTradNum, strCompanyEmail, strCompanyPhone))
                {
                    if (SendMailInLic(strKeyFileName))
                    {
                        MessageBox.Show(null, "Klucz licencji został wygenerowany i wysłany", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        // After a send, SSM and today's date are written through DecryptString,
                        // matching the EcryptString reads in GetParamReg and
                        // chkSendOnMail_CheckedChanged.
                        cAppIni.SaveRejestrValue("SSM", cCrypt.DecryptString("Y"));
                        cAppIni.SaveRejestrValue("LDSM", cCrypt.DecryptString(strLastDateMailTabl));


                        // Re-reads CSM and adds one, treating a missing or non-numeric value as 0.
                        // A first send therefore stores 1, which blocks further sends until the
                        // next day.
                        strMailCount = cCrypt.EcryptString(cAppIni.GetRejestrValue("CSM"), ref strKeyTableTabl);
                        int IntMailCount = 0;
                        if (strMailCount != "")
                        {
                            if (cSQL.IsNumeric(strMailCount))
                            {
                                IntMailCount = Convert.ToInt32(strMailCount);
                            }
                        }
                        IntMailCount++;
                        cAppIni.SaveRejestrValue("CSM", cCrypt.DecryptString(IntMailCount.ToString()));
                        chkSendOnMail.Checked = false;
                        IsCheckControl = true;

                    }

                }
            }


            // The company fields are cleared only if the disk save or the mail succeeded, so input
            // survives a failed attempt.
            if (IsCheckControl)
            {
                txtCompanyName.Text = "";
                txtCompanyLicTradNum.Text = "";
                txtCompanyEmail.Text = "";
                txtCompantyPhone.Text = "";
            }


        }

        /// <summary>
        /// Sends the licence file to the configured recipients using the fields GetParamReg stored,
        /// and logs the error code and text on failure.
        /// </summary>
        private bool SendMailInLic(string strKeyFileName)
        {
            string path = Application.ExecutablePath;
            // Strips the file name from the executable path, leaving the folder where
            // SaveKeyOnDisc wrote the key.
            int pos = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            path = path.Substring(0, pos);

            bool functionReturnValue = true;

            cSendMail.EmailFrom = mstrMailFrom;

            // Each non-empty extra recipient is added through AddEmailTo, separately from the To
            // value set below.
            if (mstrMailTo1 != "")
            {
                cSendMail.AddEmailTo(mstrMailTo1);
            }

            if (mstrMailTo2 != "")
            {
                cSendMail.AddEmailTo(mstrMailTo2);
            }

            if (mstrMailTo3 != "")
            {
                cSendMail.AddEmailTo(mstrMailTo3);
            }

            cSendMail.To                = mstrMailTo;
            cSendMail.EmailSubject      = "Licencja " + Application.ProductName.ToString();
            cSendMail.EmailMessage      = "Licencja " + Application.ProductName.ToString();
            cSendMail.EmailMessageType  = clsSendMail.MessageType.Text;

            // Attaches the key file only if it exists in the executable folder; otherwise the
            // attachment is cleared.
            if (cFile.FileExist(path, strKeyFileName))
            {
                cSendMail.AddAtachment(path + @"\" + strKeyFileName);
            }
            else
            {
                cSendMail.AtachFile = "";
            }


            cSendMail.SMTPPort        = mintMailSmtpPort;
            cSendMail.SMTPServer      = mstrMailSmtp;
            // User and password are lowercased before being handed to cSendMail.
            cSendMail.SMTPPass        = mstrMailPassword.ToLower();
            cSendMail.SMTPUser        = mstrMailUser.ToLower();

            int intErrNumber = 0;
            string strErrDescription = "";

            // SendMail reports failure through its return value and fills the code and description
            // by ref.
            if (!cSendMail.SendMail(ref intErrNumber, ref strErrDescription))
            {
                cErr.SaveErrLog(intErrNumber + ":" + strErrDescription + ":SendMailInLic:" + FORM_NAME);

                functionReturnValue = false;
            }
            else
            {
                functionReturnValue = true;
            }

            return functionReturnValue;
        }



        /// <summary>
        /// Writes LicKey_&lt;host name&gt;.txt next to the executable, containing product, version,
        /// company details, host name, every IP address and finally the key. It returns the file
        /// name by ref for the mail step, and returns false after logging on any exception.
        /// </summary>
        private bool SaveKeyOnDisc(string strHardwareKeyCrypt, ref string strKeyFileName, string strCompanyName,
                                                               string strCompanyLicTradNum, string strCompanyEmail, string strCompanyPhone)
        {

            string strComputerName = "";
            string strIpAdress = "";


            bool functionReturnValue = true;
            TextStream ts = null;


            try
            {

                // dane na kluczu
                string strKeyDescript1 = "Klucz licencji aplikacji:" + Application.ProductName;
                string strKeyDescript2 = "Data:" + System.DateTime.Now.ToString();
                string strKeyDescript3 = "Wersja:" + clsPublicVariables.gstrAppWersion.ToString();
                string strKeyDescript4 = "Data Kompilacji:" + clsPublicVariables.gstrDateCompilation.ToString();

                string strKeyDescript5 = "Nazwa Firmy:" + strCompanyName;
                string strKeyDescript6 = "Nip:" + strCompanyLicTradNum;
                string strKeyDescript7 = "E-mail:" + strCompanyEmail;
                string strKeyDescript8 = "Telefon:" + strCompanyPhone;


                IPHostEntry ipHostInfo;

                // The host entry supplies both the name used in the file name and the address list
                // written below.
                ipHostInfo = Dns.GetHostEntry(Dns.GetHostName());
                strComputerName = ipHostInfo.HostName;


                string strFilePath = Application.ExecutablePath;

                int pos = strFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

                strKeyFileName = "LicKey_" + strComputerName + ".txt";
                strFilePath = strFilePath.Substring(0, pos) + @"\" + strKeyFileName;

                FileSystemObject fso = new FileSystemObject();

                // ForWriting with create set to true replaces any existing file; TristateFalse
                // opens it as ASCII text.
                ts = fso.OpenTextFile(strFilePath, Scripting.IOMode.ForWriting, true, Scripting.Tristate.TristateFalse);

                ts.WriteLine(strKeyDescript1);
                ts.WriteLine(strKeyDescript2);
                ts.WriteLine(strKeyDescript3);
                ts.WriteLine(strKeyDescript4);

                ts.WriteLine(strKeyDescript5);
                ts.WriteLine(strKeyDescript6);
                ts.WriteLine(strKeyDescript7);
                ts.WriteLine(strKeyDescript8);

                ts.WriteLine("Komputer:" + strComputerName);

                // One "IP:" line is written for each address the host entry resolves to.
                for (int intI = 0; intI < ipHostInfo.AddressList.Length; intI++)
                {
                    strIpAdress = ipHostInfo.AddressList[intI].ToString();
                    ts.WriteLine("IP:" + strIpAdress);
                }

                ts.WriteLine("");
                // The key goes on the last line, after a blank line.
                ts.WriteLine("Klucz:" + strHardwareKeyCrypt);
                ts.Close();

            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":SaveKeyOnDisc:" + FORM_NAME);
                functionReturnValue = false;
                // Closes the stream if it was opened before the failure.
                if (ts != null) ts.Close();
            }

            return functionReturnValue;


        }



        /// <summary>
        /// Joins the three BIOS values from cAppIni with "+" and trims the ends of the combined
        /// string.
        /// </summary>
        public string GetHardwareKey()
        {
            string strHardwareKey = "";

            string strHardwareTbl = cAppIni.GetBiosNumber() + "+" + cAppIni.GetBIOSmaker() + "+" + cAppIni.GetBIOScaption();
            strHardwareKey = strHardwareTbl.Trim();

            return strHardwareKey;
        }

        /// <summary>
        /// When the box is ticked, rechecks the counter. A positive count is reset to 0 if the last
        /// send was on an earlier day; otherwise the box is unticked again. Unticking raises this
        /// event once more, but the Checked test then skips all work.
        /// </summary>
        private void chkSendOnMail_CheckedChanged(object sender, EventArgs e)
        {
            int mailCount = 0;
            string strTblMailCount = "";
            string strTblMailLastDate = "";
            string strKeyTable = "";

            string strCurrentDate;

            // Same yyyy-MM-dd format as in GetParamReg, so the two dates compare on equal terms.
            strCurrentDate = System.DateTime.Now.Year.ToString() + "-" +  cSQL.Right("0" + System.DateTime.Now.Month.ToString(), 2) + "-" + cSQL.Right("0" + System.DateTime.Now.Day.ToString(), 2);

            if (chkSendOnMail.Checked)
            {
                strTblMailCount = cCrypt.EcryptString(cAppIni.GetRejestrValue("CSM"), ref strKeyTable);
                strTblMailLastDate = cCrypt.EcryptString(cAppIni.GetRejestrValue("LDSM"), ref strKeyTable);

                if (strTblMailCount != "")
                {
                    if (cSQL.IsNumeric(strTblMailCount))
                    {
                        mailCount = Convert.ToInt32(strTblMailCount);
                    }
                }

                // A count of 0, or a missing one, leaves the box ticked with no changes.
                if (mailCount > 0)
                {
                    if(Convert.ToDateTime(strCurrentDate) > Convert.ToDateTime(strTblMailLastDate))
                    {
                        mailCount = 0;
                        cAppIni.SaveRejestrValue("CSM", cCrypt.DecryptString(mailCount.ToString()));
                    }
                    else
                    {
                        chkSendOnMail.Checked = false;

                    }


                }


            }
        }

        /// <summary>
        /// Reverses the scrambling done in GenerateLicencyKey. It drops every character at an index
        /// divisible by 6, removes the last 10 characters, shows the result and optionally writes
        /// it as AppKey.reg.
        /// </summary>
        private void txtGenKeyOut_Click(object sender, EventArgs e)
        {
            string strKeyFileName = "AppKey.reg";

            string strHardwareKeyCryptModyfi = txtKeyIn.Text.Trim();
            string strHardwareKeyCryptModyfiBack = "";
            string strTblMod = "";

            for (int intI = 0; intI < strHardwareKeyCryptModyfi.Length; intI++)
            {
                strTblMod = strHardwareKeyCryptModyfi.Substring(intI,1);
                // In "xABCDEyFG", indexes 0 and 6 hold the inserted letters, so removing them
                // gives back "ABCDEFG".
                if ((intI % 6) == 0)
                {
                    strTblMod = "";
                }

                strHardwareKeyCryptModyfiBack = strHardwareKeyCryptModyfiBack + strTblMod;
            }

            // Removes the ten random digits appended before scrambling. Substring throws if fewer
            // than 10 characters remain.
            strHardwareKeyCryptModyfiBack = strHardwareKeyCryptModyfiBack.Substring(0, strHardwareKeyCryptModyfiBack.Length - 10);

            txtKeyOut.Text = strHardwareKeyCryptModyfiBack;

            if (chkSaveKeyInOnDisc.Checked)
            {
                if (SaveKeyRegOnDisc(strHardwareKeyCryptModyfiBack, strKeyFileName))
                {
                }
            }
        }


        /// <summary>
        /// Writes a .reg file with the header, two key lines under HKEY_CURRENT_USER\Software, and
        /// a quoted AppKey value in the executable folder. It returns false after logging if
        /// writing fails.
        /// </summary>
        private bool SaveKeyRegOnDisc(string strHardwareKeyCryptModyfiBack, string strKeyFileName)
        {

            bool functionReturnValue = true;

            try
            {

                // dane na kluczu
                string strKeyDescript1 = "Windows Registry Editor Version 5.00";
                string strKeyDescript2 = "";
                string strKeyDescript3 = "[HKEY_CURRENT_USER\\Software\\Ralnomex]";
                string strKeyDescript4 = "";
                string strKeyDescript5 = "[HKEY_CURRENT_USER\\Software\\Ralnomex\\MergePdfFile]";
                string strKeyDescript6 = "\"AppKey\"=\"" + strHardwareKeyCryptModyfiBack + "\"";

                string strFilePath = Application.ExecutablePath;
                string strFileDefaultPath = Application.StartupPath;

                int pos = strFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

                // The file goes next to the executable and replaces any existing copy.
                strFilePath = strFilePath.Substring(0, pos) + @"\" + strKeyFileName;

                FileSystemObject fso = new FileSystemObject();

                TextStream ts = fso.OpenTextFile(strFilePath, Scripting.IOMode.ForWriting, true, Scripting.Tristate.TristateFalse);

                ts.WriteLine(strKeyDescript1);
                ts.WriteLine(strKeyDescript2);

                ts.WriteLine(strKeyDescript3);
                ts.WriteLine(strKeyDescript4);

                ts.WriteLine(strKeyDescript5);
                ts.WriteLine(strKeyDescript6);


                ts.Close();

            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":SaveKeyRegOnDisc:" + FORM_NAME);
                functionReturnValue = false;
            }

            return functionReturnValue;


        }

        /// <summary>
        /// Releases designer components before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; frmCryptData sits at y=217, which is why frmInfo_Load can hide it just
        /// by setting the form height.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfo));
            this.frmInfoData = new System.Windows.Forms.GroupBox();
            this.lblInfoData = new System.Windows.Forms.TextBox();
            this.LblInfo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCompantyPhone = new System.Windows.Forms.TextBox();
            this.txtCompanyEmail = new System.Windows.Forms.TextBox();
            this.txtCompanyLicTradNum = new System.Windows.Forms.TextBox();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDataKeyD = new System.Windows.Forms.Label();
            this.lblDataKeyL = new System.Windows.Forms.Label();
            this.chkSendOnMail = new System.Windows.Forms.CheckBox();
            this.chkSaveOnDisc = new System.Windows.Forms.CheckBox();
            this.btnGenerateKey = new System.Windows.Forms.Button();
            this.lblKey = new System.Windows.Forms.Label();
            this.txtHardwareKey = new System.Windows.Forms.TextBox();
            this.frmCryptData = new System.Windows.Forms.GroupBox();
            this.chkSaveKeyInOnDisc = new System.Windows.Forms.CheckBox();
            this.txtGenKeyOut = new System.Windows.Forms.Button();
            this.txtKeyOut = new System.Windows.Forms.TextBox();
            this.txtKeyIn = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDecrypt = new System.Windows.Forms.Button();
            this.btnCrypt = new System.Windows.Forms.Button();
            this.txtValueB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtValueA = new System.Windows.Forms.TextBox();
            this.frmInfoData.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.frmCryptData.SuspendLayout();
            this.SuspendLayout();
            // 
            // frmInfoData
            // 
            this.frmInfoData.Controls.Add(this.lblInfoData);
            this.frmInfoData.Controls.Add(this.LblInfo);
            this.frmInfoData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.frmInfoData.Location = new System.Drawing.Point(5, 4);
            this.frmInfoData.Margin = new System.Windows.Forms.Padding(0);
            this.frmInfoData.Name = "frmInfoData";
            this.frmInfoData.Size = new System.Drawing.Size(547, 67);
            this.frmInfoData.TabIndex = 0;
            this.frmInfoData.TabStop = false;
            // 
            // lblInfoData
            // 
            this.lblInfoData.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.lblInfoData.Enabled = false;
            this.lblInfoData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInfoData.Location = new System.Drawing.Point(66, 11);
            this.lblInfoData.Multiline = true;
            this.lblInfoData.Name = "lblInfoData";
            this.lblInfoData.Size = new System.Drawing.Size(475, 50);
            this.lblInfoData.TabIndex = 11;
            this.lblInfoData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LblInfo
            // 
            this.LblInfo.Location = new System.Drawing.Point(7, 11);
            this.LblInfo.Name = "LblInfo";
            this.LblInfo.Size = new System.Drawing.Size(63, 17);
            this.LblInfo.TabIndex = 10;
            this.LblInfo.Text = "Informacje:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCompantyPhone);
            this.groupBox1.Controls.Add(this.txtCompanyEmail);
            this.groupBox1.Controls.Add(this.txtCompanyLicTradNum);
            this.groupBox1.Controls.Add(this.txtCompanyName);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblDataKeyD);
            this.groupBox1.Controls.Add(this.lblDataKeyL);
            this.groupBox1.Controls.Add(this.chkSendOnMail);
            this.groupBox1.Controls.Add(this.chkSaveOnDisc);
            this.groupBox1.Controls.Add(this.btnGenerateKey);
            this.groupBox1.Controls.Add(this.lblKey);
            this.groupBox1.Controls.Add(this.txtHardwareKey);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(5, 73);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(548, 141);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // txtCompantyPhone
            // 
            this.txtCompantyPhone.Location = new System.Drawing.Point(262, 102);
            this.txtCompantyPhone.MaxLength = 15;
            this.txtCompantyPhone.Name = "txtCompantyPhone";
            this.txtCompantyPhone.Size = new System.Drawing.Size(108, 20);
            this.txtCompantyPhone.TabIndex = 18;
            // 
            // txtCompanyEmail
            // 
            this.txtCompanyEmail.Location = new System.Drawing.Point(262, 80);
            this.txtCompanyEmail.MaxLength = 35;
            this.txtCompanyEmail.Name = "txtCompanyEmail";
            this.txtCompanyEmail.Size = new System.Drawing.Size(167, 20);
            this.txtCompanyEmail.TabIndex = 17;
            // 
            // txtCompanyLicTradNum
            // 
            this.txtCompanyLicTradNum.Location = new System.Drawing.Point(262, 58);
            this.txtCompanyLicTradNum.MaxLength = 15;
            this.txtCompanyLicTradNum.Name = "txtCompanyLicTradNum";
            this.txtCompanyLicTradNum.Size = new System.Drawing.Size(108, 20);
            this.txtCompanyLicTradNum.TabIndex = 16;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(262, 36);
            this.txtCompanyName.MaxLength = 50;
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(279, 20);
            this.txtCompanyName.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(175, 104);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 17);
            this.label8.TabIndex = 14;
            this.label8.Text = "Tel. kontaktowy:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(175, 83);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(73, 17);
            this.label7.TabIndex = 13;
            this.label7.Text = "Adres E-mail:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(175, 62);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 14);
            this.label6.TabIndex = 12;
            this.label6.Text = "Nip:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(175, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 17);
            this.label5.TabIndex = 11;
            this.label5.Text = "Nazwa Firmy:";
            // 
            // lblDataKeyD
            // 
            this.lblDataKeyD.Location = new System.Drawing.Point(88, 123);
            this.lblDataKeyD.Name = "lblDataKeyD";
            this.lblDataKeyD.Size = new System.Drawing.Size(112, 14);
            this.lblDataKeyD.TabIndex = 10;
            this.lblDataKeyD.Text = "2010-05-09 10:45";
            // 
            // lblDataKeyL
            // 
            this.lblDataKeyL.Location = new System.Drawing.Point(3, 122);
            this.lblDataKeyL.Name = "lblDataKeyL";
            this.lblDataKeyL.Size = new System.Drawing.Size(90, 14);
            this.lblDataKeyL.TabIndex = 9;
            this.lblDataKeyL.Text = "Data utworzenia:";
            // 
            // chkSendOnMail
            // 
            this.chkSendOnMail.Image = global::MergePdfFile.Properties.Resources.send_ico;
            this.chkSendOnMail.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSendOnMail.Location = new System.Drawing.Point(10, 56);
            this.chkSendOnMail.Name = "chkSendOnMail";
            this.chkSendOnMail.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkSendOnMail.Size = new System.Drawing.Size(148, 23);
            this.chkSendOnMail.TabIndex = 3;
            this.chkSendOnMail.Text = "Wyślij klucz na maila";
            this.chkSendOnMail.UseVisualStyleBackColor = true;
            this.chkSendOnMail.CheckedChanged += new System.EventHandler(this.chkSendOnMail_CheckedChanged);
            // 
            // chkSaveOnDisc
            // 
            this.chkSaveOnDisc.Image = global::MergePdfFile.Properties.Resources.save_as;
            this.chkSaveOnDisc.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSaveOnDisc.Location = new System.Drawing.Point(10, 38);
            this.chkSaveOnDisc.Name = "chkSaveOnDisc";
            this.chkSaveOnDisc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkSaveOnDisc.Size = new System.Drawing.Size(148, 21);
            this.chkSaveOnDisc.TabIndex = 2;
            this.chkSaveOnDisc.Text = "Zapisz klucz na dysku";
            this.chkSaveOnDisc.UseVisualStyleBackColor = true;
            // 
            // btnGenerateKey
            // 
            this.btnGenerateKey.Image = global::MergePdfFile.Properties.Resources.hand_point;
            this.btnGenerateKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGenerateKey.Location = new System.Drawing.Point(409, 113);
            this.btnGenerateKey.Name = "btnGenerateKey";
            this.btnGenerateKey.Size = new System.Drawing.Size(129, 23);
            this.btnGenerateKey.TabIndex = 19;
            this.btnGenerateKey.Text = "Pobierz klucz licencji";
            this.btnGenerateKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGenerateKey.UseVisualStyleBackColor = true;
            this.btnGenerateKey.Click += new System.EventHandler(this.btnGenerateKey_Click);
            // 
            // lblKey
            // 
            this.lblKey.Image = global::MergePdfFile.Properties.Resources.key;
            this.lblKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKey.Location = new System.Drawing.Point(7, 13);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(88, 17);
            this.lblKey.TabIndex = 3;
            this.lblKey.Text = "Klucz licencji:";
            this.lblKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHardwareKey
            // 
            this.txtHardwareKey.Location = new System.Drawing.Point(96, 12);
            this.txtHardwareKey.Name = "txtHardwareKey";
            this.txtHardwareKey.Size = new System.Drawing.Size(445, 20);
            this.txtHardwareKey.TabIndex = 2;
            this.txtHardwareKey.TabStop = false;
            // 
            // frmCryptData
            // 
            this.frmCryptData.Controls.Add(this.chkSaveKeyInOnDisc);
            this.frmCryptData.Controls.Add(this.txtGenKeyOut);
            this.frmCryptData.Controls.Add(this.txtKeyOut);
            this.frmCryptData.Controls.Add(this.txtKeyIn);
            this.frmCryptData.Controls.Add(this.label4);
            this.frmCryptData.Controls.Add(this.label3);
            this.frmCryptData.Controls.Add(this.btnDecrypt);
            this.frmCryptData.Controls.Add(this.btnCrypt);
            this.frmCryptData.Controls.Add(this.txtValueB);
            this.frmCryptData.Controls.Add(this.label2);
            this.frmCryptData.Controls.Add(this.label1);
            this.frmCryptData.Controls.Add(this.txtValueA);
            this.frmCryptData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.frmCryptData.Location = new System.Drawing.Point(5, 217);
            this.frmCryptData.Margin = new System.Windows.Forms.Padding(0);
            this.frmCryptData.Name = "frmCryptData";
            this.frmCryptData.Size = new System.Drawing.Size(548, 179);
            this.frmCryptData.TabIndex = 3;
            this.frmCryptData.TabStop = false;
            // 
            // chkSaveKeyInOnDisc
            // 
            this.chkSaveKeyInOnDisc.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSaveKeyInOnDisc.Location = new System.Drawing.Point(281, 152);
            this.chkSaveKeyInOnDisc.Name = "chkSaveKeyInOnDisc";
            this.chkSaveKeyInOnDisc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkSaveKeyInOnDisc.Size = new System.Drawing.Size(148, 21);
            this.chkSaveKeyInOnDisc.TabIndex = 21;
            this.chkSaveKeyInOnDisc.Text = "Zapisz klucz na dysku";
            this.chkSaveKeyInOnDisc.UseVisualStyleBackColor = true;
            // 
            // txtGenKeyOut
            // 
            this.txtGenKeyOut.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtGenKeyOut.Location = new System.Drawing.Point(435, 150);
            this.txtGenKeyOut.Name = "txtGenKeyOut";
            this.txtGenKeyOut.Size = new System.Drawing.Size(102, 23);
            this.txtGenKeyOut.TabIndex = 20;
            this.txtGenKeyOut.TabStop = false;
            this.txtGenKeyOut.Text = "Gen Klucz Out";
            this.txtGenKeyOut.UseVisualStyleBackColor = true;
            this.txtGenKeyOut.Click += new System.EventHandler(this.txtGenKeyOut_Click);
            // 
            // txtKeyOut
            // 
            this.txtKeyOut.Location = new System.Drawing.Point(61, 124);
            this.txtKeyOut.Name = "txtKeyOut";
            this.txtKeyOut.Size = new System.Drawing.Size(477, 20);
            this.txtKeyOut.TabIndex = 19;
            this.txtKeyOut.TabStop = false;
            // 
            // txtKeyIn
            // 
            this.txtKeyIn.Location = new System.Drawing.Point(62, 101);
            this.txtKeyIn.Name = "txtKeyIn";
            this.txtKeyIn.Size = new System.Drawing.Size(476, 20);
            this.txtKeyIn.TabIndex = 18;
            this.txtKeyIn.TabStop = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 124);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 17);
            this.label4.TabIndex = 17;
            this.label4.Text = "Klucz Out:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 17);
            this.label3.TabIndex = 16;
            this.label3.Text = "Klucz In:";
            // 
            // btnDecrypt
            // 
            this.btnDecrypt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDecrypt.Location = new System.Drawing.Point(346, 61);
            this.btnDecrypt.Name = "btnDecrypt";
            this.btnDecrypt.Size = new System.Drawing.Size(102, 23);
            this.btnDecrypt.TabIndex = 15;
            this.btnDecrypt.TabStop = false;
            this.btnDecrypt.Text = "Rozkodowanie";
            this.btnDecrypt.UseVisualStyleBackColor = true;
            this.btnDecrypt.Click += new System.EventHandler(this.btnDecrypt_Click);
            // 
            // btnCrypt
            // 
            this.btnCrypt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCrypt.Location = new System.Drawing.Point(454, 60);
            this.btnCrypt.Name = "btnCrypt";
            this.btnCrypt.Size = new System.Drawing.Size(87, 23);
            this.btnCrypt.TabIndex = 14;
            this.btnCrypt.TabStop = false;
            this.btnCrypt.Text = "Kodowanie";
            this.btnCrypt.UseVisualStyleBackColor = true;
            this.btnCrypt.Click += new System.EventHandler(this.btnCrypt_Click);
            // 
            // txtValueB
            // 
            this.txtValueB.Location = new System.Drawing.Point(61, 34);
            this.txtValueB.Name = "txtValueB";
            this.txtValueB.Size = new System.Drawing.Size(476, 20);
            this.txtValueB.TabIndex = 13;
            this.txtValueB.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 17);
            this.label2.TabIndex = 12;
            this.label2.Text = "Wynik:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 17);
            this.label1.TabIndex = 11;
            this.label1.Text = "Wartość:";
            // 
            // txtValueA
            // 
            this.txtValueA.Location = new System.Drawing.Point(61, 12);
            this.txtValueA.Name = "txtValueA";
            this.txtValueA.Size = new System.Drawing.Size(477, 20);
            this.txtValueA.TabIndex = 3;
            this.txtValueA.TabStop = false;
            // 
            // frmInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 240, 220);
            this.ClientSize = new System.Drawing.Size(555, 401);
            this.Controls.Add(this.frmCryptData);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.frmInfoData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Info...";
            this.Load += new System.EventHandler(this.frmInfo_Load);
            this.frmInfoData.ResumeLayout(false);
            this.frmInfoData.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.frmCryptData.ResumeLayout(false);
            this.frmCryptData.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
