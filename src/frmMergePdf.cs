/*
 * Windows Forms dialog that merges the PDF files of a chosen folder into one new PDF in a
 * destination folder, optionally stamping each page with a running "label n/total" footer. Load
 * creates the helper objects, counts starts, reads licence and demo state from the registry and
 * restores the last folders and footer settings; depending on the licence results it may disable
 * the merge button, which an accepted code typed into txtCode enables again. btnMergeStart_Click
 * validates the inputs and file dates, saves the settings to the registry and calls MergePdfFile,
 * which lists, optionally filters and sorts the files, totals their pages with CountPageNo and
 * copies every page through iTextSharp. The fields mstrPdfInfo, mstrPdfInfoPageCount, mintPdfInfo,
 * mintPdfInfoLic and mstrPageCount carry the footer settings from Load and txtCode_KeyDown into
 * the merge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MergePdfFile
{
    public class frmMergePdf : Form
    {
        /// <summary>
        /// Assigned as the form's Name in InitializeComponent.
        /// </summary>
        private const string CLASE_NAME = "frmMergePdf";

        private System.Windows.Forms.Button btnMergeStart;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDestination;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnSource;
        private System.Windows.Forms.Button btnDestination;
        private System.Windows.Forms.FolderBrowserDialog flgFolderDialog;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDestFileName;
        private System.Windows.Forms.CheckBox chkDestFileName;
        private System.Windows.Forms.Label lblInfoCompile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPdfDescPageNumber;
        private System.Windows.Forms.CheckBox chkPageCount;
        private System.Windows.Forms.GroupBox frmFirm;
        private System.Windows.Forms.RadioButton rbtBiling;
        private System.Windows.Forms.RadioButton rbtAttach;
        private System.Windows.Forms.Button btnTestClass;
        private System.Windows.Forms.Button btnLic;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblKod;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Obsługa plików
        /// </summary>
        clsFile cFile;

        /// <summary>
        /// Obsługa standardowych funkcji SQL
        /// </summary>
        clsPublicSQL cSQL;

        /// <summary>
        ///  Obsługa błędów
        /// </summary>
        clsError cErr;

        /// <summary>
        /// Obsługa funkcji aplikacji w *.ini
        /// </summary>
        clsAppIni cAppIni;

        /// <summary>
        /// Created in frmMergePdf_Load; CountUseApplication and the licence test in Load both call
        /// it, so it must exist before either runs.
        /// </summary>
        clsMain cMain;
        /// <summary>
        /// Used in Load to pass the registry values through EcryptString, and in txtCode_KeyDown to
        /// produce the strings that typed codes are compared against.
        /// </summary>
        clsCrypt cCrypt;

        /// <summary>
        /// Tekst z informacją o produkcji
        /// </summary>
        string mstrPdfInfo;
        /// <summary>
        /// Pozycja w lewym dolnym rogu z informacją o numerach stron
        /// </summary>
        int mintPdfInfo;
        /// <summary>
        /// Tekst z informacją o numerach stron
        /// </summary>
        string mstrPdfInfoPageCount;
        /// <summary>
        /// Czy ma byc numerowanie stron w formacie numer/wszystkie (I/Iv)
        /// </summary>
        string mstrPageCount;

        /// <summary>
        /// Pozycja w lewym dolnym rogu z informacją o licencjach
        /// </summary>
        int mintPdfInfoLic;

        /// <summary>
        /// Nazwa firmy dla której tworzona jest wersja produktu (inne logo, informacja o wersji)
        /// </summary>
        string mstrVersionOnCompany;

        /// <summary>
        /// Standard designer disposal: the container holds any designer-created components, and
        /// base.Dispose releases the form and its controls.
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
        /// Builds the controls, their positions and tab order, and wires the event handlers; the
        /// frmFirm group box holds the two radio buttons that MergePdfFile reads to filter file
        /// names.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMergePdf));
            this.txtSource = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.flgFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDestFileName = new System.Windows.Forms.TextBox();
            this.chkDestFileName = new System.Windows.Forms.CheckBox();
            this.lblInfoCompile = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPdfDescPageNumber = new System.Windows.Forms.TextBox();
            this.chkPageCount = new System.Windows.Forms.CheckBox();
            this.frmFirm = new System.Windows.Forms.GroupBox();
            this.rbtBiling = new System.Windows.Forms.RadioButton();
            this.rbtAttach = new System.Windows.Forms.RadioButton();
            this.btnTestClass = new System.Windows.Forms.Button();
            this.btnLic = new System.Windows.Forms.Button();
            this.btnDestination = new System.Windows.Forms.Button();
            this.btnSource = new System.Windows.Forms.Button();
            this.btnMergeStart = new System.Windows.Forms.Button();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblKod = new System.Windows.Forms.Label();
            this.frmFirm.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(111, 41);
            this.txtSource.MaxLength = 255;
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(454, 20);
            this.txtSource.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Folder plików pdf:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Folder pliku scalenia:";
            // 
            // txtDestination
            // 
            this.txtDestination.Location = new System.Drawing.Point(111, 67);
            this.txtDestination.MaxLength = 255;
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(454, 20);
            this.txtDestination.TabIndex = 4;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(39, 149);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(265, 16);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "Info";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Nazwa pliku scalenia:";
            // 
            // txtDestFileName
            // 
            this.txtDestFileName.Location = new System.Drawing.Point(111, 96);
            this.txtDestFileName.MaxLength = 50;
            this.txtDestFileName.Name = "txtDestFileName";
            this.txtDestFileName.Size = new System.Drawing.Size(231, 20);
            this.txtDestFileName.TabIndex = 9;
            // 
            // chkDestFileName
            // 
            this.chkDestFileName.AutoSize = true;
            this.chkDestFileName.Location = new System.Drawing.Point(348, 97);
            this.chkDestFileName.Name = "chkDestFileName";
            this.chkDestFileName.Size = new System.Drawing.Size(173, 17);
            this.chkDestFileName.TabIndex = 10;
            this.chkDestFileName.Text = "Domyślna nazwa pliku scalenia";
            this.chkDestFileName.UseVisualStyleBackColor = true;
            this.chkDestFileName.CheckedChanged += new System.EventHandler(this.chkDestFileName_CheckedChanged);
            // 
            // lblInfoCompile
            // 
            this.lblInfoCompile.Location = new System.Drawing.Point(481, 2);
            this.lblInfoCompile.Name = "lblInfoCompile";
            this.lblInfoCompile.Size = new System.Drawing.Size(115, 16);
            this.lblInfoCompile.TabIndex = 11;
            this.lblInfoCompile.Text = "Info";
            this.lblInfoCompile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 124);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Opis numerowania stron:";
            // 
            // txtPdfDescPageNumber
            // 
            this.txtPdfDescPageNumber.Location = new System.Drawing.Point(132, 121);
            this.txtPdfDescPageNumber.MaxLength = 25;
            this.txtPdfDescPageNumber.Name = "txtPdfDescPageNumber";
            this.txtPdfDescPageNumber.Size = new System.Drawing.Size(142, 20);
            this.txtPdfDescPageNumber.TabIndex = 13;
            // 
            // chkPageCount
            // 
            this.chkPageCount.AutoSize = true;
            this.chkPageCount.Location = new System.Drawing.Point(290, 124);
            this.chkPageCount.Name = "chkPageCount";
            this.chkPageCount.Size = new System.Drawing.Size(117, 17);
            this.chkPageCount.TabIndex = 14;
            this.chkPageCount.Text = "Numerowanie stron";
            this.chkPageCount.UseVisualStyleBackColor = true;
            // 
            // frmFirm
            // 
            this.frmFirm.Controls.Add(this.rbtBiling);
            this.frmFirm.Controls.Add(this.rbtAttach);
            this.frmFirm.Location = new System.Drawing.Point(108, 1);
            this.frmFirm.Name = "frmFirm";
            this.frmFirm.Size = new System.Drawing.Size(147, 33);
            this.frmFirm.TabIndex = 15;
            this.frmFirm.TabStop = false;
            // 
            // rbtBiling
            // 
            this.rbtBiling.AutoSize = true;
            this.rbtBiling.Location = new System.Drawing.Point(85, 10);
            this.rbtBiling.Name = "rbtBiling";
            this.rbtBiling.Size = new System.Drawing.Size(52, 17);
            this.rbtBiling.TabIndex = 1;
            this.rbtBiling.TabStop = true;
            this.rbtBiling.Text = "Bilingi";
            this.rbtBiling.UseVisualStyleBackColor = true;
            // 
            // rbtAttach
            // 
            this.rbtAttach.AutoSize = true;
            this.rbtAttach.Location = new System.Drawing.Point(6, 11);
            this.rbtAttach.Name = "rbtAttach";
            this.rbtAttach.Size = new System.Drawing.Size(73, 17);
            this.rbtAttach.TabIndex = 0;
            this.rbtAttach.TabStop = true;
            this.rbtAttach.Text = "Zalaczniki";
            this.rbtAttach.UseVisualStyleBackColor = true;
            // 
            // btnTestClass
            // 
            this.btnTestClass.Location = new System.Drawing.Point(272, 12);
            this.btnTestClass.Name = "btnTestClass";
            this.btnTestClass.Size = new System.Drawing.Size(70, 23);
            this.btnTestClass.TabIndex = 16;
            this.btnTestClass.Text = "Test";
            this.btnTestClass.UseVisualStyleBackColor = true;
            this.btnTestClass.Click += new System.EventHandler(this.btnTestClass_Click);
            // 
            // btnLic
            // 
            this.btnLic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnLic.Image = global::MergePdfFile.Properties.Resources.key;
            this.btnLic.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLic.Location = new System.Drawing.Point(6, 145);
            this.btnLic.Name = "btnLic";
            this.btnLic.Size = new System.Drawing.Size(26, 23);
            this.btnLic.TabIndex = 17;
            this.btnLic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLic.UseVisualStyleBackColor = true;
            this.btnLic.Click += new System.EventHandler(this.btnLic_Click);
            // 
            // btnDestination
            // 
            this.btnDestination.Image = global::MergePdfFile.Properties.Resources.SetupRight;
            this.btnDestination.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDestination.Location = new System.Drawing.Point(573, 67);
            this.btnDestination.Name = "btnDestination";
            this.btnDestination.Size = new System.Drawing.Size(23, 23);
            this.btnDestination.TabIndex = 7;
            this.btnDestination.UseVisualStyleBackColor = true;
            this.btnDestination.Click += new System.EventHandler(this.btnDestination_Click);
            // 
            // btnSource
            // 
            this.btnSource.Image = global::MergePdfFile.Properties.Resources.SetupRight;
            this.btnSource.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSource.Location = new System.Drawing.Point(573, 38);
            this.btnSource.Name = "btnSource";
            this.btnSource.Size = new System.Drawing.Size(23, 23);
            this.btnSource.TabIndex = 6;
            this.btnSource.UseVisualStyleBackColor = true;
            this.btnSource.Click += new System.EventHandler(this.btnSource_Click);
            // 
            // btnMergeStart
            // 
            this.btnMergeStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnMergeStart.Image = global::MergePdfFile.Properties.Resources.filter_pdf;
            this.btnMergeStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMergeStart.Location = new System.Drawing.Point(484, 140);
            this.btnMergeStart.Name = "btnMergeStart";
            this.btnMergeStart.Size = new System.Drawing.Size(110, 23);
            this.btnMergeStart.TabIndex = 0;
            this.btnMergeStart.Text = "Start scalanie";
            this.btnMergeStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMergeStart.UseVisualStyleBackColor = true;
            this.btnMergeStart.Click += new System.EventHandler(this.btnMergeStart_Click);
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(32, 9);
            this.txtCode.MaxLength = 16;
            this.txtCode.Name = "txtCode";
            this.txtCode.PasswordChar = '*';
            this.txtCode.Size = new System.Drawing.Size(70, 20);
            this.txtCode.TabIndex = 18;
            this.txtCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCode_KeyDown);
            // 
            // lblKod
            // 
            this.lblKod.Location = new System.Drawing.Point(3, 12);
            this.lblKod.Name = "lblKod";
            this.lblKod.Size = new System.Drawing.Size(29, 16);
            this.lblKod.TabIndex = 19;
            this.lblKod.Text = "Kod:";
            // 
            // frmMergePdf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 240, 220);
            this.ClientSize = new System.Drawing.Size(601, 175);
            this.Controls.Add(this.lblKod);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnLic);
            this.Controls.Add(this.btnTestClass);
            this.Controls.Add(this.frmFirm);
            this.Controls.Add(this.chkPageCount);
            this.Controls.Add(this.txtPdfDescPageNumber);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblInfoCompile);
            this.Controls.Add(this.chkDestFileName);
            this.Controls.Add(this.txtDestFileName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnDestination);
            this.Controls.Add(this.btnSource);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtDestination);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.btnMergeStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASE_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scalanie plików pdf - Ralnomex Informatyka 2013";
            this.Load += new System.EventHandler(this.frmMergePdf_Load);
            this.frmFirm.ResumeLayout(false);
            this.frmFirm.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only builds the controls; the helper objects are created in frmMergePdf_Load, so no
        /// handler that uses cFile, cSQL or cCrypt can run before Load has fired.
        /// </summary>
        public frmMergePdf()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets up state in a fixed order: helper objects first, then the global version and demo
        /// flags that the licence calls read, then the start counter, the licence tests, and last
        /// the saved folder and footer settings from the registry.
        /// </summary>
        private void frmMergePdf_Load(object sender, EventArgs e)
        {
            //klasa - standardowe funkcje systemowe
            cFile = new clsFile();
            cSQL = new clsPublicSQL();
            cErr = new clsError();
            cAppIni = new clsAppIni();
            cMain = new clsMain();
            cCrypt = new clsCrypt();

            // These globals feed later steps: the version string builds the registry key name, the
            // end-of-use date is checked in btnMergeStart_Click, and gintDayDemoWersion sets the
            // day count passed in CountUseApplication.
            clsPublicVariables.gstrAppWersion = "0.1";
            clsPublicVariables.gstrDateCompilation = "2014-06-04";
            clsPublicVariables.gstrAppDateEndToUse = "2015-01-30";
            clsPublicVariables.gstrDateUseEmptyPdfLogo = "2013-07-30";
            clsPublicVariables.gblnAppDebagProduct = false;

            clsPublicVariables.gblnAppDemoProduct = true;
            clsPublicVariables.gblnBlockAppToUse = false;
            clsPublicVariables.gstrCompanyName = "Ralnomex";

            clsPublicVariables.gblnInfoFormCryptActive = false;
            clsPublicVariables.gintDayDemoWersion = 30;

            // The default output name is on, so the name box starts read-only;
            // chkDestFileName_CheckedChanged unlocks it when the box is cleared.
            chkDestFileName.Checked = true;
            txtDestFileName.ReadOnly = true;
            chkPageCount.Checked = true;
            //ustawiam domuslna lokalizację dla scalonego pliku
            frmFirm.Text = "";
            txtSource.Text = @"C:";
            txtDestination.Text = @"C:\Temp";

            // Default footer label; a saved "DescPageNumber" value replaces it near the end of
            // Load.
            mstrPdfInfoPageCount = "Strona:"; 
            mstrPdfInfo = "";
            mintPdfInfo = 0;

            mstrVersionOnCompany = "";

            string strSubject = "Scalanie plików pdf - Ralnomex Informatyka 2013";

            string strDeKey = "";
            string strLicVal = "";
            string strLicValDate = "";
            string strLicNameDate = "";

            //Ilość użyć aplikacji
            CountUseApplication();

            string strDATE = "";

            //ustawienie daty użycia testowego produktu
            string strLicAppUseDateClient = cAppIni.GetRejestrValue("DNE" + clsPublicVariables.gstrAppWersion.Replace(".", ""));
            if (strLicAppUseDateClient != "")
            {
                strLicAppUseDateClient = cCrypt.EcryptString(strLicAppUseDateClient, ref strDATE);
                // Only a value that cSQL.IsDate accepts after EcryptString is stored as the client
                // end date; anything else leaves the global unchanged.
                if (cSQL.IsDate(strLicAppUseDateClient))
                {
                    clsPublicVariables.gstrAppDateEndToUseClient = cSQL.SimpleData(Convert.ToDateTime(strLicAppUseDateClient)).ToString();
                }
            }

            //pobieram info z wpisu rejestru klienta o wersji demo
            strLicNameDate = cCrypt.EcryptString(cAppIni.GetRejestrValue("WWR"), ref strDeKey);
            //pobieram info z wpisu rejestru klienta o wersji orginalnej
            strLicValDate = cCrypt.EcryptString(cAppIni.GetRejestrValue("INS"), ref strDeKey);

            //uzytkownik w jakis sposób musi dostac kontakt do autora - wyświetlam w labelu
            lblInfo.Text = "info: kontakt@pdfmerge.example";
            // Shows the build date from the global set above in the top-right label.
            lblInfoCompile.Text = "Build:" + clsPublicVariables.gstrDateCompilation;

            //Test licencji - jesli null otrzymuje komunikat
            if (cMain.TestLicenceOnApplication(
                    clsPublicVariables.gblnAppDebagProduct,
                    clsPublicVariables.gblnAppDemoProduct,
                    ref strLicVal)
                )
            {
                // When TestLicenceOnApplication returns true, the title gets the licence text
                // appended only if the debug or demo flag is set and strLicVal is non-empty.
                if (clsPublicVariables.gblnAppDebagProduct == true)
                {
                    if (strLicVal != "")
                    {
                        this.Text = strSubject + " : " + strLicVal;
                    }
                    else
                    {
                        this.Text = strSubject;
                    }
                }
                else
                {
                    this.Text = strSubject;
                }

                //jesli wersja demo to jakis licznik czasu będzie kontrolował datę waznosci
                if (clsPublicVariables.gblnAppDemoProduct == true)
                {
                    if (strLicVal != "")
                    {
                        this.Text = strSubject + " : " + strLicVal;

                        //kontrola daty użycia krytycznej dodania inforamcji o autorze na wydruku PDF
                        long lngDate = cSQL.DateDiff(clsPublicSQL.DateInterval.Day, DateTime.Now, Convert.ToDateTime(clsPublicVariables.gstrDateUseEmptyPdfLogo));
                        if (lngDate < 0)
                        {
                            mstrPdfInfo = " - Ralnomex Informatyka";
                            mintPdfInfoLic = 90;
                        }

                    }
                    else
                    {
                        this.Text = strSubject;
                    }
                }
                else
                {
                    //Brak ważnej licencji
                    btnMergeStart.Enabled = false;

                    lblInfo.Text = "Brak ważnej licencji - Kontakt kontakt@pdfmerge.example";
                    this.Text = strSubject;
                }      
            }
            else
            {
                //Brak ważnej licencji
                mstrPdfInfo = " - Ralnomex Informatyka";
                mintPdfInfoLic = 90;

                btnMergeStart.Enabled = false;
                lblInfo.Text = "Brak ważnej licencji - Kontakt kontakt@pdfmerge.example";
            }

            // The group box and test button stay hidden unless mstrVersionOnCompany is non-empty;
            // txtCode_KeyDown can show the group box later.
            frmFirm.Visible = false;
            btnTestClass.Visible = false;
            if (mstrVersionOnCompany.Length > 0)
            {
                frmFirm.Text = mstrVersionOnCompany;
                frmFirm.Visible = true;
                btnTestClass.Visible = true;
            }

            // Saved settings from the last successful merge start, written in btnMergeStart_Click;
            // an empty value means nothing was saved yet.
            string strSOURCE = cAppIni.GetRejestrValue("Source");
            string strDESTINATION = cAppIni.GetRejestrValue("Destination");
            string strDescPageNumber = cAppIni.GetRejestrValue("DescPageNumber");
            string strPageCount = cAppIni.GetRejestrValue("PageCount");

            // A saved folder is restored only if it still exists, otherwise the defaults "C:" and
            // "C:\Temp" set above remain.
            if (strSOURCE.Length > 0)
                if (cFile.FolderExists(strSOURCE))
                    txtSource.Text = strSOURCE;

            if (strDESTINATION.Length > 0)
                if (cFile.FolderExists(strDESTINATION))
                    txtDestination.Text = strDESTINATION;

            txtPdfDescPageNumber.Text = mstrPdfInfoPageCount;
            // This length-only value is replaced in MergePdfFile, which rescales it and adds
            // mintPdfInfoLic.
            mintPdfInfo = mstrPdfInfoPageCount.Length;

            if (strDescPageNumber.Length > 0)
            {
                txtPdfDescPageNumber.Text = strDescPageNumber;
                mstrPdfInfoPageCount = strDescPageNumber;
                mintPdfInfo = mstrPdfInfoPageCount.Length;
            }
            // Page numbering defaults to on; only an exact saved "N" turns it off, so any other
            // stored text keeps it on.
            mstrPageCount = "Y";
            if (strPageCount.Length > 0)
            {
                if (strPageCount == "N")
                {
                    mstrPageCount = "N";
                    chkPageCount.Checked = false;
                }
            }
        }

        /// <summary>
        /// Zdarzenie graficzne
        /// </summary>
        private void btnMergeStart_Click(object sender, EventArgs e)
        {
            // Source and destination start invalid until their folders are found; the file name
            // and the date start valid and are cleared only by a failed check.
            bool blnSourceCorrect = false;
            bool blnDestinationCorrect = false;
            bool blnDestFile = true;
            bool blnDateCorrect = true;

            //spr. poprawnosci zrodła
            if (cFile.FolderExists(txtSource.Text.Trim()))
            {
                blnSourceCorrect = true;
            }

            //spr. poprawnosci destynacji
            if (cFile.FolderExists(txtDestination.Text.Trim()))
            {
                blnDestinationCorrect = true;
            }

            // A typed file name is required only when the default name is switched off; a single
            // character is enough.
            if (chkDestFileName.Checked == false)
            {
                //spr. poprawnosci nazwy pliku destynacji
                if (!(txtDestFileName.Text.Length >= 1))
                {
                    blnDestFile = false;
                }
            }

            List<string> oParameterList = new List<string>();
            // Collects a date for each pdf in the source folder; for each date, the day difference
            // from gstrAppDateEndToUse to that date is checked and the first positive result,
            // meaning a file dated after the end-of-use date, blocks the merge.
            cFile.GetFileCreateDateListOnly(txtSource.Text, "pdf", ref oParameterList);
            if (oParameterList.Count > 0)
            {
                for (int i = 0; i < oParameterList.Count; i++)
                {
                    long lngDate = cSQL.DateDiff(clsPublicSQL.DateInterval.Day, Convert.ToDateTime(clsPublicVariables.gstrAppDateEndToUse), Convert.ToDateTime(oParameterList[i]));
                    //jesli wynik jest dodatni to użytkownik przekroczył datę używania (data=na czas)
                    if (lngDate > 0)
                    {
                        blnDateCorrect = false;
                        break;
                    }
                }
            }

            // Either caption set by txtCode_KeyDown lifts the date block, so an accepted code
            // overrides the file-date check.
            if (frmFirm.Text == "LanriVan" || frmFirm.Text == "Ralnomex")
            {
                blnDateCorrect = true;
            }

            if (blnDateCorrect)
            {
                // Settings are written to the registry only when all three inputs are valid, and
                // before the merge, so they are kept even if the merge then fails.
                if ((blnSourceCorrect == true) && (blnDestinationCorrect == true) && (blnDestFile == true))
                {
                    //zapisuję w rejestrze wprowadzone dane z ekranu
                    cAppIni.SaveRejestrValue("Source", txtSource.Text.Trim());
                    cAppIni.SaveRejestrValue("Destination", txtDestination.Text.Trim());
                    cAppIni.SaveRejestrValue("DescPageNumber", txtPdfDescPageNumber.Text.Trim());
                    // Stored through TBoolToString, which must give "N" for false because Load
                    // compares the saved value with "N".
                    cAppIni.SaveRejestrValue("PageCount", cSQL.TBoolToString(chkPageCount.Checked));

                    //wykonuję proces scalania plików pdf
                    if (MergePdfFile())
                    {
                        MessageBox.Show("Operacja scalania plików pdf zakończona");
                    }
                    else
                    {
                        MessageBox.Show("Błąd operacji scalania plików pdf");
                    }
                }
                else
                {
                    MessageBox.Show("Brak poprawnie wprowadzonych danych do operacji scalania plików pdf");
                }
            }
            else
            {
                MessageBox.Show("Licencja wygasła - próba użycia bez zgody autora");
            }
        }

        /// <summary>
        /// Builds the output name and footer settings, lists the source pdfs, filters and sorts
        /// them for the first unlock caption, sums all page counts, then copies every page in list
        /// order into one new document; returns true only after the document is closed.
        /// </summary>
        private bool MergePdfFile()
        {
            bool blnReturn = false;
            int i = 0;
            List<string> oMergeList = new List<string>();

            // Right("0"+x, 2) pads to two digits: month 6 gives "06" and "06", month 12 gives
            // "012" and then "12", so the default name reads Dest_yyyy_MM_dd_HH_mm_ss.
            string strDate = DateTime.Now.Year.ToString() + "_" + cSQL.Right("0" + DateTime.Now.Month.ToString(), 2) + "_" + cSQL.Right("0" + DateTime.Now.Day.ToString(), 2);
            string strTime = cSQL.Right("0" + DateTime.Now.Hour.ToString(), 2) + "_" + cSQL.Right("0" + DateTime.Now.Minute.ToString(), 2) + "_" + cSQL.Right("0" + DateTime.Now.Second.ToString(), 2);

            string strDestDefaultFileName = "";

            if (chkDestFileName.Checked == true)
            {
                strDestDefaultFileName = "Dest_" + strDate + "_" + strTime;
            }
            else
            {
                strDestDefaultFileName = txtDestFileName.Text.Trim();
            }

            mstrPdfInfoPageCount = txtPdfDescPageNumber.Text.Trim();
            // The footer is right-aligned at x = 50 + mintPdfInfo, so its right edge moves with
            // the label length: "Strona:" has 7 characters, 7*4.5 = 31.5, Convert.ToInt32 rounds
            // half to even giving 32, plus 90 when mintPdfInfoLic is set gives x = 172, or x = 82
            // without it.
            mintPdfInfo = Convert.ToInt32(mstrPdfInfoPageCount.Length * 4.5) + mintPdfInfoLic;
            mstrPageCount = cSQL.TBoolToString(chkPageCount.Checked);

            // CheckShleshPath is applied before concatenation so that folder and file name join
            // correctly; the .ini log sits beside the output with the same base name.
            string strSource = cFile.CheckShleshPath(txtSource.Text.Trim());
            string strDest = cFile.CheckShleshPath(txtDestination.Text.Trim()) + strDestDefaultFileName + ".pdf";
            string strLog = cFile.CheckShleshPath(txtDestination.Text.Trim()) + strDestDefaultFileName + ".ini";
            System.IO.FileStream fsDest = null;

            try
            {
                //lista z plikami w folderze
                cFile.GetFileNameListOnly(strSource, "pdf", ref oMergeList);

                List<string> oMergeTMPList = new List<string>();

                // Filtering only applies under the caption set by the first code in
                // txtCode_KeyDown; the file name is taken after the last backslash, and a name
                // without one (LastIndexOf gives -1) is used whole.
                if (frmFirm.Text == "LanriVan")
                {
                    for (int index = 0; index < oMergeList.Count; index++)
                    {
                        int intLength = oMergeList[index].LastIndexOf(@"\");
                        string strFName = oMergeList[index].Substring(intLength + 1, oMergeList[index].Length - intLength - 1);

                        if (rbtAttach.Checked)
                        {
                            // Matching is case-sensitive: the attachment option takes names
                            // containing "Zalacznik" but not "Biling", the billing option any name
                            // containing "Biling", and with neither option checked every file is
                            // kept.
                            if ((strFName.IndexOf("Zalacznik") >= 0) && strFName.IndexOf("Biling") < 0)
                            {
                                oMergeTMPList.Add(oMergeList[index]);
                            }
                        }
                        if (rbtBiling.Checked)
                        {
                            if (strFName.IndexOf("Biling") >= 0)
                            {
                                oMergeTMPList.Add(oMergeList[index]);
                            }
                        }

                        if (!rbtBiling.Checked && !rbtAttach.Checked)
                        {
                            oMergeTMPList.Add(oMergeList[index]);
                        }
                    }
                    oMergeList = oMergeTMPList;
                }

                string[] oMergeFile = new string[oMergeList.Count];

                if (oMergeList.Count > 0)
                {
                    // Each list entry is prefixed with the source folder to form a full path, and
                    // each path is passed to SaveLogFile with the .ini log path, giving a record
                    // of what was merged.
                    for (i = 0; i < oMergeList.Count; i++)
                    {
                        oMergeFile[i] = strSource + oMergeList[i];
                        cErr.SaveLogFile(oMergeFile[i], strLog);
                    }

                    if (frmFirm.Text == "LanriVan")
                    {
                        // Because the path prefix comes first, a match in the first file can only
                        // be found at an index above zero; sorting is applied only when that first
                        // file carries the attachment marker.
                        if (oMergeFile[0].IndexOf("Zalacznik") > 0)
                        {
                            //sortuję pliki nazwane w ten sposób (Zalącznik_139616300003_2012_05_18_rejestr_902_01526.pdf)
                            int intlen;
                            string strNumZalacznik;
                            intlen = oMergeFile[0].IndexOf("_");
                            strNumZalacznik = oMergeFile[0].Substring(intlen + 1);
                            intlen = strNumZalacznik.IndexOf("_");
                            strNumZalacznik = strNumZalacznik.Substring(0, intlen);

                            string strFN = "";
                            string strFN2 = "";
                            string strFNo1 = "";
                            string strFNo2 = "";

                            // Bubble sort on the number between the first and second underscore of
                            // the file name, compared as Int64: for "A_12_x.pdf" followed by
                            // "A_3_y.pdf", 12 > 3 so the two swap; a name without a second
                            // underscore or with a non-numeric field throws and lands in the
                            // catch.
                            for (i = 1; i < oMergeFile.Length; i++)
                            {
                                for (int j = 0; j < oMergeFile.Length - 1; j++)
                                {
                                    //Zalacznik_139616300003_5_1_2012_05_18_REJESTR_902_01626.pdf
                                    strFN = oMergeFile[j].Replace(strSource, "");
                                    intlen = strFN.IndexOf("_");
                                    strFN = strFN.Substring(intlen + 1);
                                    strFNo1 = strFN.Substring(0, strFN.IndexOf("_"));

                                    strFN2 = oMergeFile[j + 1].Replace(strSource, "");
                                    intlen = strFN2.IndexOf("_");
                                    strFN2 = strFN2.Substring(intlen + 1);
                                    strFNo2 = strFN2.Substring(0, strFN2.IndexOf("_"));
                                    //jeśli pierwszy jest większy od następnego to zamieniam kolejność
                                    if (Convert.ToInt64(strFNo1) > Convert.ToInt64(strFNo2))
                                    {
                                        Swap(oMergeFile, j);
                                    }
                                }
                            }
                        }
                    }

                    // Pages are totalled before writing so every footer can show "n/total"; each
                    // file is opened once here and again for the copy.
                    int intAllPageNo = 0;
                    for (i = 0; i < oMergeFile.Length; i++)
                    {
                        int intPageNo = CountPageNo(oMergeFile[i]);
                        intAllPageNo = intAllPageNo + intPageNo;
                    }

                    i = 0;

                    //tworzę obiekt pdf
                    iTextSharp.text.pdf.PdfReader origReader = new iTextSharp.text.pdf.PdfReader(oMergeFile[i]);

                    // The first reader is opened outside the loop; the loop reopens origReader for
                    // the next file at the end of each pass, so i and m advance together.
                    int n = origReader.NumberOfPages;

                    // The document starts with the first file's first page size; each page below
                    // resets the size before NewPage, because SetPageSize only applies to the page
                    // that follows.
                    iTextSharp.text.Document doc = new iTextSharp.text.Document(origReader.GetPageSizeWithRotation(1));
                    iTextSharp.text.pdf.PdfWriter copy =
                        iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fsDest = new System.IO.FileStream(strDest, System.IO.FileMode.Create));

                    doc.Open();

                    iTextSharp.text.pdf.PdfContentByte cb = copy.DirectContent;
                    int pagecount = 0;

                    //wszystkie pliki pdf do scalenia
                    for (int m = 0; m < oMergeFile.Length; m++)
                    {
                        //wszystkie strony
                        for (int k = 0; k < n; )
                        {
                            // k is advanced before use because iTextSharp page numbers start at 1,
                            // so k runs from 1 to n.
                            pagecount = pagecount + 1;
                            k = k + 1;
                            doc.SetPageSize(origReader.GetPageSizeWithRotation(k));
                            doc.NewPage();
                            iTextSharp.text.pdf.PdfImportedPage page = copy.GetImportedPage(origReader, k);
                            int rotation = origReader.GetPageRotation(k);
                            // For pages rotated 90 or 270 degrees the imported page is drawn
                            // through a rotation matrix, with the translation taken from the
                            // rotated page height or width, so the content fits the rotated page
                            // size set above.
                            if (rotation == 90 || rotation == 270)
                            {
                                //obrót treści strony o 90 lub 270 stopni na stronę o obróconym rozmiarze
                                if (rotation == 90) cb.AddTemplate(page, 0, -1f, 1f, 0, 0, origReader.GetPageSizeWithRotation(k).Height);
                                else cb.AddTemplate(page, 0, 1f, -1f, 0, origReader.GetPageSizeWithRotation(k).Width, 0);

                                if (mstrPageCount == "Y")
                                {
                                    // The footer reads label + page + "/" + total + suffix, e.g.
                                    // "Strona:3/10", at height 44 and at the x offset computed
                                    // from mintPdfInfo.
                                    iTextSharp.text.pdf.BaseFont bf = iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.HELVETICA, iTextSharp.text.pdf.BaseFont.CP1252, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);

                                    cb.BeginText();
                                    cb.SetFontAndSize(bf, 10);
                                    cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_RIGHT, mstrPdfInfoPageCount + pagecount + "/" + intAllPageNo + mstrPdfInfo, 50 + mintPdfInfo, 44, 0);
                                    cb.EndText();
                                }
                                
                            }
                            else
                            {
                                // Unrotated pages are placed at the origin with no transform.
                                cb.AddTemplate(page, 0, 0);
                                if (mstrPageCount == "Y")
                                {
                                    iTextSharp.text.pdf.BaseFont bf = iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.HELVETICA, iTextSharp.text.pdf.BaseFont.CP1252, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);

                                    cb.BeginText();
                                    cb.SetFontAndSize(bf, 10);
                                    cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_RIGHT, mstrPdfInfoPageCount + pagecount + "/" + intAllPageNo + mstrPdfInfo, 50 + mintPdfInfo, 44, 0);
                                    cb.EndText();
                                }
                            }
                        }
                        //następny plik - tworzę nowy obiekt pdf
                        i = i + 1;
                        // The index check stops a reader from being opened past the last file
                        // after the final pass.
                        if (i < oMergeFile.Length)
                        {
                            origReader = new iTextSharp.text.pdf.PdfReader(oMergeFile[i]);
                            n = origReader.NumberOfPages;
                        }
                    }

                    // Closing the document finishes the PDF and writes it to fsDest; only then is
                    // success reported.
                    doc.Close();
                    blnReturn = true;
                }
                else
                {
                    MessageBox.Show("Brak plików pdf do scalenia");
                }
            }
            catch (Exception err)
            {
                // Only the message is logged; the tag names GetFileNameListOnly whichever step
                // actually failed.
                cErr.SaveErrLog(err.Message + ":frmMergePdf:GetFileNameListOnly");
                blnReturn = false;
                //plik scalenia nie zostaje otwarty po błędzie
                if (fsDest != null) fsDest.Close();
            }
            return blnReturn;
        }

        /// <summary>
        /// Metoda służąca do zliczenia stron pliku pdf o podanej nazwie
        /// </summary>
        /// <param name="strFileName">nazwa pliku dla którego nalezy zliczyc strony pdf</param>
        /// <returns></returns>
        public static int CountPageNo(string strFileName)
        {
            iTextSharp.text.pdf.PdfReader origReader = new iTextSharp.text.pdf.PdfReader(strFileName);
            return origReader.NumberOfPages;
        }

        /// <summary>
        /// Zamiana miejscami elementu tablicy z następnym
        /// </summary>
        /// <param name="ar"></param>
        /// <param name="first"></param>
        public static void Swap(string[] ar, int first)
        {
            string temp = ar[first];
            ar[first] = ar[first + 1];
            ar[first + 1] = temp;
        }

        /// <summary>
        /// Zdarzenie graficzne, wybór folderu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSource_Click(object sender, EventArgs e)
        {
            //lokalizacja pliku
            flgFolderDialog.ShowNewFolderButton = false;
            flgFolderDialog.ShowDialog();

            if (flgFolderDialog.SelectedPath.Length > 0)
                txtSource.Text = flgFolderDialog.SelectedPath;
        }

        /// <summary>
        /// Zdarzenie graficzne, wybór folderu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDestination_Click(object sender, EventArgs e)
        {
            //lokalizacja pliku
            flgFolderDialog.ShowNewFolderButton = true;
            flgFolderDialog.ShowDialog();

            if (flgFolderDialog.SelectedPath.Length > 0)
                txtDestination.Text = flgFolderDialog.SelectedPath;
        }

        /// <summary>
        /// Zdarzenie graficzne podpowiadajace domyślną nazwe pliku scalenia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDestFileName_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the default-name box makes the name editable and moves focus there; ticking
            // it again makes the box read-only, and MergePdfFile then ignores its text.
            if (chkDestFileName.Checked == false)
            {
                txtDestFileName.ReadOnly = false;
                txtDestFileName.Select();
            }
            else
            {
                txtDestFileName.ReadOnly = true;
            }
        }

        /// <summary>
        /// Test klasy clsMergePdf
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestClass_Click(object sender, EventArgs e)
        {
            // Exercises clsMergePdf: two listings with different name filters (the second replaces
            // the first list), a sort into a new list, and two merges of the sorted list with
            // different flags and suffixes.
            clsMergePdf cMergePdf = new clsMergePdf();
            List<string> strListParam = new List<string>();
            cMergePdf.GetFilePdfToMerge(txtSource.Text, ref strListParam, "zalacznik", "biling");

            strListParam = new List<string>();
            cMergePdf.GetFilePdfToMerge(txtSource.Text, ref strListParam, "", "biling");

            List<string> strListParamSorted = new List<string>();
            cMergePdf.SortFileToMerge(ref strListParam, ref strListParamSorted);

            string strRetVal = "";

            // Falls back to the same Dest_yyyy_MM_dd_HH_mm_ss name as MergePdfFile, regardless of
            // chkDestFileName; both merge calls below get the same name.
            string strName = txtDestFileName.Text;
            if (strName.Length == 0)
            {
                string strDate = DateTime.Now.Year.ToString() + "_" + cSQL.Right("0" + DateTime.Now.Month.ToString(), 2) + "_" + cSQL.Right("0" + DateTime.Now.Day.ToString(), 2);
                string strTime = cSQL.Right("0" + DateTime.Now.Hour.ToString(), 2) + "_" + cSQL.Right("0" + DateTime.Now.Minute.ToString(), 2) + "_" + cSQL.Right("0" + DateTime.Now.Second.ToString(), 2);
                strName = "Dest_" + strDate + "_" + strTime;
            }

            cMergePdf.MergePdfFile(ref strListParamSorted, txtSource.Text, txtDestination.Text, strName, true,
                txtPdfDescPageNumber.Text, " - Ralnomex", true, ref strRetVal);

            cMergePdf.MergePdfFile(ref strListParamSorted, txtSource.Text, txtDestination.Text, strName, false,
                txtPdfDescPageNumber.Text, "", true, ref strRetVal);
        }

        /// <summary>
        /// Pokaż okno informacji o licencji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLic_Click(object sender, EventArgs e)
        {
            // Opens the info window modally, so the main form waits until it closes.
            frmInfo oInfo = new frmInfo();
            oInfo.ShowDialog();
        }

        /// <summary>
        /// Metoda zlicza ile razy uzytkownik uruchamia aplikację.
        /// </summary>
        private void CountUseApplication()
        {
            // Uses a local clsAppIni rather than the field, but still needs cSQL, cMain and cErr,
            // which is why Load creates them first.
            clsAppIni cAppIni = new clsAppIni();
            int i = 0;
            string strCircuitCount = "";
            try
            {
                //pobranie info z rejestru ile kliknięr na start aplikcji
                strCircuitCount = cAppIni.GetRejestrValue("Count");

                // A non-numeric or missing value restarts the count at 1; a stored value above
                // 32767 makes Convert.ToInt16 throw, which the catch logs without saving a new
                // count.
                if (cSQL.IsNumeric(strCircuitCount))
                {
                    i = Convert.ToInt16(strCircuitCount);
                    i++;
                }
                else
                {
                    //rejestr nie posiadał wceszniej instancji, to pierwszy raz
                    i = 1;
                }
                //aktualna zmiana ustawień w rejestrze
                cAppIni.SaveRejestrValue("Count", i.ToString());

                //za każdym uruchomenieiem zabezpieczam dodatni koniec licencji
                cMain.SetLicencyClient(clsPublicVariables.gintDayDemoWersion + 1, false);
            }
            catch (Exception err)
            {
                cErr.SaveErrLog(err.Message + ":frmMergePdf:CountUseApplication");
            }
        }

        /// <summary>
        /// Only the Enter key triggers a check; the typed text, lowercased, is compared with the
        /// lowercased result of EcryptString for each code, and the box is cleared afterwards
        /// whether or not a code matched.
        /// </summary>
        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            string strDeKeyEc;
            if (e.KeyCode == Keys.Return)
            {
                strDeKeyEc = "";
                // The first code shows the group box with its filter options, sets the caption
                // that turns on filtering and sorting in MergePdfFile, re-enables merging and
                // removes the footer suffix and offsets.
                if (txtCode.Text.ToLower() == cCrypt.EcryptString("<UNLOCK_CODE_1>", ref strDeKeyEc).ToLower())
                {
                    frmFirm.Visible = true;
                    frmFirm.Text = "LanriVan";
                    btnMergeStart.Enabled = true;
                    mstrPdfInfo = "";
                    mintPdfInfo = 0;
                    mintPdfInfoLic = 0;
                }

                // The second code re-enables merging and clears the footer suffix and offsets but
                // leaves the group box hidden; its caption still lifts the file-date block in
                // btnMergeStart_Click.
                if (txtCode.Text.ToLower() == cCrypt.EcryptString("<UNLOCK_CODE_2>", ref strDeKeyEc).ToLower())
                {
                    btnMergeStart.Enabled = true;
                    frmFirm.Text = "Ralnomex";
                    mstrPdfInfo = "";
                    mintPdfInfo = 0;
                    mintPdfInfoLic = 0;
                } 
                txtCode.Text = "";
            }
        }
    }
}
