/*
 * Sends e-mail with file attachments by speaking SMTP directly over a TcpClient, and can also test
 * an SMTP login without sending anything. Callers set server, sender, recipients, subject and body
 * through properties and register files with AddAtachment, then call SendMail. SendMail first
 * reads and base64-encodes every file into lstAtachment through MakeAtachmentOnFile, and only then
 * opens the connection in SendEmail. SendEmail and TestConnectToSmtp run the same handshake:
 * greeting, EHLO, optional STARTTLS through StartTls, AUTH LOGIN only over TLS, then MAIL FROM,
 * each reply read through ReadBuffer and parsed by GetSmtpResponse. Failures are recorded in the
 * shared mstrErrDesc and mintErrNum fields, which SendMail turns into its return value.
 */
using System;
using System.Net.Mail;

using System.Net.Sockets;
using System.Net.Security;

using System.IO;
using System.Collections;
using System.Threading;

namespace MergePdfFile
{
    /// <summary>
    /// One instance describes one message. SendMail clears lstAtachment and the error number before
    /// each send, but nothing in this class removes recipients or attachment paths, so those
    /// accumulate across sends on the same instance.
    /// </summary>
    internal class clsSendMail
    {
        private const string CLASS_NAME = "clsSendMail";

        /// <summary>
        /// Receives error text from TestConnectToSmtp through SaveErrLog; SendMail and SendEmail
        /// report through the error fields and ref parameters instead.
        /// </summary>
        private clsError cErr;
        /// <summary>
        /// Scratch value: SendEmail overwrites it with each attachment path in turn, so after a
        /// send it holds the last path.
        /// </summary>
        private string mstrAtachFile = "";
        private string _emailFrom = "";
        private string _emailSubject = "";
        private string _emailMessage = "";
        /// <summary>
        /// Null until AddEmailTo is first called; each entry gets its own RCPT TO and all entries
        /// are joined into the To header.
        /// </summary>
        private ArrayList _emailTo = null;
        /// <summary>
        /// File paths in send order; once SendMail has encoded the files, entry i here corresponds
        /// to entry i of lstAtachment.
        /// </summary>
        private ArrayList _atachment = null;
        private string mstrSMTPServer = "";
        private int mintSMTPPort = 0;
        private string mstrSMTPUser = "";
        private string mstrSMTPPass = "";
        private string mstrTo = "";
        private string mstrPriority = "";
        private string mstrImportance = "";
        private string mstrMime_Version = "";
        /// <summary>
        /// Last error text and code shared by all helpers: -1 SendEmail failed, -2 reply code not
        /// numeric, -3 write failed, -4 no reply within 20 s, -5 read failed, -6 file not readable,
        /// -7 base64 input null. SendMail treats any nonzero code as failure.
        /// </summary>
        private string mstrErrDesc = "";
        private int mintErrNum = 0;
        private MessageType _emailMessageType = MessageType.Text;
        /// <summary>
        /// Base64 lines of the file currently being encoded; AddLineAtechment fills it and
        /// MakeAtachmentOnFile hands it to lstAtachment, then resets it to null.
        /// </summary>
        private ArrayList _strLine = null;
        /// <summary>
        /// One list of 76-character base64 lines per attachment, written verbatim as the body of
        /// that attachment's MIME part.
        /// </summary>
        private System.Collections.Generic.List<ArrayList> lstAtachment = new System.Collections.Generic.List<ArrayList>();

        public clsSendMail()
        {

            cErr = new clsError();

            // All four fields start as empty strings, so these defaults are always applied;
            // callers can override them through the properties after construction.
            if (mstrPriority == "")
            { this.Priority = "Normal"; }

            if (mstrImportance == "")
            { this.Importance = "Normal"; }

            if (mstrTo == "")
            { this.To = "Mail System Ralnomex"; }

            if (mstrMime_Version == "")
            { this.Mime_Version = "1.0"; }
        }

        /// <summary>
        /// Creates the list on first use. Duplicates are kept, so an address added twice gets two
        /// RCPT TO commands and appears twice in the To header.
        /// </summary>
        public void AddEmailTo(string email)
        {
            if (_emailTo == null)
            {
                _emailTo = new ArrayList();
            }
            _emailTo.Add(email);
        }

        /// <summary>
        /// Only stores the path. The file is opened later, when SendMail calls MakeAtachmentOnFile,
        /// so a missing file is reported at that point as error -6.
        /// </summary>
        public void AddAtachment(string strAtachment)
        {
            if (_atachment == null)
            {
                _atachment = new ArrayList();
            }
            _atachment.Add(strAtachment);
        }

        public string AtachFile
        {
            #region "Attachfile"

            get
            {
                return (mstrAtachFile);
            }
            set
            {
                mstrAtachFile = value;
            }
            #endregion
        }

        public string EmailFrom
        {
            #region "emailFrom"

            get
            {
                return (_emailFrom);
            }
            set
            {
                _emailFrom = value;
            }
            #endregion
        }

        public string EmailSubject
        {
            #region "EmailSubject"

            get
            {
                return (_emailSubject);
            }
            set
            {
                _emailSubject = value;
            }
            #endregion
        }

        public string EmailMessage
        {
            #region "EmailMessage"

            get
            {
                return (_emailMessage);
            }
            set
            {
                _emailMessage = value;
            }
            #endregion
        }

        /// <summary>
        /// There is no setter; the list is built only through AddEmailTo. Until then it is null,
        /// and the RCPT TO loop in SendEmail throws, which ends the send with error -1.
        /// </summary>
        public ArrayList EmailTo
        {
            #region "EmailTo"

            get
            {
                return (_emailTo);
            }
            #endregion
        }

        /// <summary>
        /// Passed with SMTPPort to the TcpClient constructor, and also used as the host name that
        /// the TLS handshake checks the server certificate against.
        /// </summary>
        public string SMTPServer
        {
            #region "SMTPServer"

            get
            {
                return (mstrSMTPServer);
            }
            set
            {
                mstrSMTPServer = value;
            }
            #endregion
        }

        /// <summary>
        /// Defaults to 0 and no standard port is substituted, so the caller must set it.
        /// </summary>
        public int SMTPPort
        {
            #region "SMTPPort"

            get
            {
                return (mintSMTPPort);
            }
            set
            {
                mintSMTPPort = value;
            }
            #endregion
        }

        /// <summary>
        /// An empty user makes StartTls skip STARTTLS, and therefore also AUTH LOGIN; the message
        /// is then sent without logging in.
        /// </summary>
        public string SMTPUser
        {
            #region "SMTPUser"

            get
            {
                return (mstrSMTPUser);
            }
            set
            {
                mstrSMTPUser = value;
            }
            #endregion
        }

        /// <summary>
        /// Sent base64-encoded during AUTH LOGIN, which only happens over the TLS stream.
        /// </summary>
        public string SMTPPass
        {
            #region "SMTPPass"

            get
            {
                return (mstrSMTPPass);
            }
            set
            {
                mstrSMTPPass = value;
            }
            #endregion
        }

        /// <summary>
        /// Display name written before the address list in the To header; it is not itself an
        /// address.
        /// </summary>
        public string To
        {
            #region "To"

            get
            {
                return (mstrTo);
            }
            set
            {
                mstrTo = value;
            }
            #endregion
        }

        /// <summary>
        /// Written verbatim as a header value, and so is Importance; neither value is checked.
        /// </summary>
        public string Priority
        {
            #region "Priority"

            get
            {
                return (mstrPriority);
            }
            set
            {
                mstrPriority = value;
            }
            #endregion
        }

        public string Importance
        {
            #region "Importance"

            get
            {
                return (mstrImportance);
            }
            set
            {
                mstrImportance = value;
            }
            #endregion
        }

        public string Mime_Version
        {
            #region "Mime_Version"

            get
            {
                return (mstrMime_Version);
            }
            set
            {
                mstrMime_Version = value;
            }
            #endregion
        }

        public string ErrorDesc
        {
            #region "ErrorDesc"

            get
            {
                return (mstrErrDesc);
            }
            set
            {
                mstrErrDesc = value;
            }
            #endregion
        }

        public int ErrorNum
        {
            #region "ErrorNum"

            get
            {
                return (mintErrNum);
            }
            set
            {
                mintErrNum = value;
            }
            #endregion
        }

        public Boolean SendMail(ref int intErrNum, ref string strErrDesc)
        {
            #region "SendMail"

            bool functionReturnValue = true;

            string strServerMessage = "";
            MailMessage msg;
            int Counter;

            // SMTP Protocol coded to VB.NET and C#.NET is 
            // described in official documentation "RFC821".

            try
            {
                //bez błędu i załączników z poprzedniej wysyłki tej instancji
                mintErrNum = 0;
                // Drops the encoded data of a previous send so that lstAtachment indices line up
                // again with _atachment.
                lstAtachment.Clear();

                msg = new MailMessage();
                if (_atachment != null)
                {
                    if (_atachment.Count > 0)
                    {
                        // Encodes every file before any connection is opened. A file that cannot
                        // be read sets ErrorNum to -6 or -7 and is not added to lstAtachment, and
                        // the check below then skips sending.
                        for (Counter = 0; Counter < _atachment.Count; Counter++)
                        {
                            MakeAtachmentOnFile(_atachment[Counter].ToString());
                        }
                    }
                }
                //załącznik nieodczytany - bez wysyłki
                if (ErrorNum == 0) SendEmail(msg, ref strServerMessage);
                // Nonzero means either an attachment failed and no connection was made, or
                // SendEmail recorded a failure. In the latter case strServerMessage has received
                // SendEmail's description through its ref parameter.
                if (ErrorNum != 0)
                {
                    functionReturnValue = false;
                    intErrNum = ErrorNum;
                    strErrDesc = ErrorDesc;
                }
            }
            catch (Exception ex)
            {
                functionReturnValue = false;
                // Exceptions raised outside SendEmail's own try land here, for example the
                // TcpClient constructor failing to resolve the host. Only strErrDesc is set on
                // this path; intErrNum and ErrorNum keep their values.
                if (ex.Message == "No such host is known")
                {
                    strErrDesc = "Błąd brak połączenia z portem SMPT:" + strServerMessage;
                }
                else
                {
                    strErrDesc = ex.Message + ":" + strServerMessage;
                }
            }
            return functionReturnValue;
            #endregion
        }

        public Boolean SendEmail(MailMessage msg, ref string strErrDesc)
        {
            #region SendEmail

            var functionReturnValue = true;

            string strServerMessage = "";

            // Created before the try, so a connection failure propagates to the caller instead of
            // becoming error -1.
            TcpClient client = new TcpClient(mstrSMTPServer, mintSMTPPort);

            Stream ns;

            int sRetcode;
            string sBufferRead;
            int Counter;
            ns = client.GetStream();
            // Serwer powinien wysłać odpowiedz (kod=220) jeżeli nie wysyła err. Jeżeli serwer poprawny wysyła
            // odpowiedź gotowości do przyjęcia poczty..
            try
            {
                // The first reply must be the 220 greeting. Any other code aborts, including 0,
                // which GetSmtpResponse returns when nothing parsable arrived.
                sRetcode = GetSmtpResponse(ReadBuffer(ns));
                if (sRetcode != 220)
                {
                    strServerMessage = "Błąd brak połączenia z portem";
                    throw (new System.SystemException());
                }

                // Niektóre servery odpowiadają podając wszystkie względem kturych mozemy sie uwierzytelnic..
                // Gwarantuje to ehlo
                // Jeżeli odpowie 501 lub 500 to komenda wysłąna nie jest prawidłowa lub na kodim
                // serwerze nie ma zastosowania
                WriteBuffer(ns, "ehlo -a" + "\r\n");
                // The EHLO reply is kept because its capability lines decide the next steps:
                // STARTTLS in StartTls, and the AUTH mechanisms below.
                sBufferRead = ReadBuffer(ns);
                sRetcode = GetSmtpResponse(sBufferRead);
                if (sRetcode == 501 || sRetcode == 500)
                {
                    WriteBuffer(ns, "QUIT\r\n");
                    strServerMessage = "Brak odpowiedzi poru i wskazania obiorcy SMTP";
                    throw (new SystemException());
                }

                //hasło tylko w połączeniu szyfrowanym (STARTTLS), gdy serwer je oferuje
                ns = StartTls(ns, mstrSMTPServer, mstrSMTPUser, ref sBufferRead);
                // Authenticates only when StartTls returned an SslStream, meaning a user is set
                // and the server offered STARTTLS, and only when the post-TLS EHLO reply lists
                // LOGIN in one of the three spellings tested. Otherwise the session goes straight
                // to MAIL FROM without logging in.
                if (ns is SslStream && (sBufferRead.IndexOf("AUTH PLAIN LOGIN") >= 0 || sBufferRead.IndexOf("AUTH LOGIN PLAIN ") > 0 || sBufferRead.IndexOf("AUTH LOGIN") >= 0))
                {
                    // AUTH LOGIN exchange: the server prompts with 334, the base64 user name is
                    // answered with 334, and the base64 password with 235. Any other code aborts
                    // with a step-specific message.
                    WriteBuffer(ns, "AUTH LOGIN" + "\r\n");
                    sRetcode = GetSmtpResponse(ReadBuffer(ns));
                    if (sRetcode != 334)
                    {
                        strServerMessage = "Błąd inicjani logowania do servere SMTP (logaowanie z uwierzytelnianiem)";
                        throw (new SystemException());
                    }
                    // Encoding.ASCII turns any non-ASCII character of the user name into '?'
                    // before base64, and the password is treated the same way.
                    WriteBuffer(ns, System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(mstrSMTPUser.ToString())) + "\r\n");
                    sRetcode = GetSmtpResponse(ReadBuffer(ns));
                    if (sRetcode != 334)
                    {
                        strServerMessage = "Błąd autoryzaji z serwerem SMTP:login nie poprawny lub nie istniejacy";
                        throw (new SystemException());
                    }
                    WriteBuffer(ns, System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(mstrSMTPPass.ToString())) + "\r\n");
                    sRetcode = GetSmtpResponse(ReadBuffer(ns));
                    if (sRetcode != 235)
                    {
                        strServerMessage = "Błąd autoryzaji z serwerem SMTP:hasło nie poprawne dla logina";
                        throw (new SystemException());
                    }

                }
                // The address is sent exactly as given, with no angle brackets added; both 250 and
                // 251 are accepted.
                WriteBuffer(ns, "mail from:" + EmailFrom + "\r\n");
                sRetcode = GetSmtpResponse(ReadBuffer(ns));
                if (sRetcode != 250 && sRetcode != 251)
                {
                    strServerMessage = "Błąd zapisu do portu smtp-Err:mail from::250,251";
                    throw (new System.SystemException());
                }


                // One RCPT TO per entry. A single rejection aborts before DATA, so the server is
                // never given the message text.
                foreach (string Email in EmailTo)
                {
                    WriteBuffer(ns, "rcpt to: " + Email + "\r\n");
                    sRetcode = GetSmtpResponse(ReadBuffer(ns));
                    if (sRetcode != 250 && sRetcode != 251)
                    {
                        strServerMessage = "Błąd zapisu do portu smtp-Err:rcpt to:250,251";
                        throw (new System.SystemException());
                    }

                }
                // A 354 reply means the server now accepts message text until a line holding a
                // single dot.
                WriteBuffer(ns, "data\r\n");
                sRetcode = GetSmtpResponse(ReadBuffer(ns));
                if (sRetcode != 354)
                {
                    strServerMessage = "Błąd zapisu do portu smtp-Err:354";
                    throw (new System.SystemException());
                }

                Random rd = new Random();
                String strQuote = "\"";
                String sTypeMultiPart = "";

                // The random numbers, the current time and the different suffixes and number order
                // make the outer boundary and the text boundary differ from each other. Both are
                // base64 text and are quoted in the headers.
                var numcon1 = rd.Next(1, 100);
                var numcon2 = rd.Next(100, 1000);

                // Grupa znaków identyfikuje każdą część wiadomości
                string strBoundary = System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(DateTime.Now + "-" + numcon1.ToString() + "-" + numcon2.ToString() + "-01"));
                // Grupa znaków identyfikuje część wiadomości zawierającej pocztę (tylko)
                string strBoundaryTextPlain = System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(DateTime.Now + "-" + numcon2.ToString() + "-" + numcon1.ToString() + "-02" ));

                // Rebuilt from its components so that milliseconds are dropped before formatting;
                // FormatRFCDate adds the local offset.
                string RFC2822 = FormatRFCDate(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));
                // The subject is UTF-8 base64 inside an encoded word, so non-ASCII letters survive
                // the ASCII encoding in WriteBuffer.
                WriteBuffer(ns, "Subject: =?utf-8?B?" + strConvertCharBase64(EmailSubject) + "?=" + "\r\n");
                // Example: with To set to "Sales" and addresses a@x and b@y, Join produces the
                // header "to: Sales <a@x>, <b@y>".
                WriteBuffer(ns, "to: " + To + " <" + String.Join(">, <", EmailTo.ToArray()) + ">" + "\r\n");
                WriteBuffer(ns, "date:" + RFC2822 + "\r\n");
                WriteBuffer(ns, "priority: " + Priority + "\r\n");
                WriteBuffer(ns, "importance: " + Importance + "\r\n");
                WriteBuffer(ns, "Mime-Version: " + Mime_Version + "\r\n");

               // Outer multipart/related. Its first part is a nested multipart/alternative holding
               // only the text body, followed by one part per attachment.
               WriteBuffer(ns, "Content-type: Multipart/Related;" + "\r\n\t" + "boundary=" + strQuote + strBoundary + strQuote + "\r\n");
                WriteBuffer(ns, "\r\n");
                WriteBuffer(ns, "--" + strBoundary + "\r\n");
                WriteBuffer(ns, "Content-type: Multipart/Alternative;" + "\r\n\t" + "boundary=" + strQuote + strBoundaryTextPlain + strQuote + "\r\n"); 
                WriteBuffer(ns, "\r\n");
                // Body part: the UTF-8 text in base64, written on a single line as
                // strConvertCharBase64 returns it.
                WriteBuffer(ns, "--" + strBoundaryTextPlain + "\r\n");
                WriteBuffer(ns, "Content-disposition: inline" + "\r\n");
                WriteBuffer(ns, "Content-type: Text/Plain; charset=utf-8" + "\r\n");
                WriteBuffer(ns, "Content-transfer-encoding: base64" + "\r\n");
                WriteBuffer(ns, "\r\n");
                WriteBuffer(ns, strConvertCharBase64(EmailMessage) + "\r\n");
                WriteBuffer(ns, "\r\n");
                // Closes the inner alternative part and opens the next outer part. This boundary
                // is written even when there are no attachments; in that case only a blank line
                // follows before the closing delimiter.
                WriteBuffer(ns, "--" + strBoundaryTextPlain + "--" + "\r\n");
                WriteBuffer(ns, "--" + strBoundary + "\r\n");
                if (_atachment != null)
                {
                    if (_atachment.Count > 0)
                    {
                        for (Counter = 0; Counter < _atachment.Count; Counter++)
                        {
                            // Identify file name when form it path
                            mstrAtachFile = _atachment[Counter].ToString();
                            // Example: for the path C:\in\a.pdf the last backslash is at 5 and the
                            // length is 11. fileAttach starts at 6 with length 11-5-5=1, giving
                            // "a"; fileName has length 5, giving "a.pdf"; fileExt is "pdf".
                            // fileAttach drops the last four characters of the name.
                            String fileAttach = mstrAtachFile.Substring(mstrAtachFile.LastIndexOf("\\") + 1, mstrAtachFile.Length - mstrAtachFile.LastIndexOf("\\") - 5);
                            String fileName = mstrAtachFile.Substring(mstrAtachFile.LastIndexOf("\\") + 1, mstrAtachFile.Length - mstrAtachFile.LastIndexOf("\\") - 1);
                            String fileExt = mstrAtachFile.Substring(mstrAtachFile.LastIndexOf(".") + 1, mstrAtachFile.Length - mstrAtachFile.LastIndexOf(".") - 1);
                            // The match is case-sensitive: a file ending in .PDF falls through to
                            // Other/Other.
                            switch (fileExt)
                            {
                                case "zip":
                                    sTypeMultiPart = "Text/XZipCompressed";
                                    break;
                                case "txt":
                                    sTypeMultiPart = "Text/Other";
                                    break;
                                case "gif":
                                    sTypeMultiPart = "image/gif";
                                    break;
                                case "pdf":
                                    sTypeMultiPart = "application/pdf";
                                    break;
                                default:
                                    sTypeMultiPart = "Other/Other";
                                    break;
                            }

                            WriteBuffer(ns, "Content-id: <PLIK-" + fileAttach + ">" + "\r\n");
                            WriteBuffer(ns, "Content-disposition: attachment;" + "\r\n\t" + "FileName=" +
                                        strQuote + fileName + strQuote + "\r\n");
                            WriteBuffer(ns, "Content-type: " + sTypeMultiPart + "\r\n");
                            WriteBuffer(ns, "Content-transfer-encoding: base64" + "\r\n");
                            WriteBuffer(ns, "\r\n");

                            // Relies on lstAtachment[Counter] corresponding to
                            // _atachment[Counter], which SendMail arranges by encoding the files
                            // in order just before calling this method. Called directly without
                            // that step, the index is out of range and the catch records error -1.
                            foreach (string strLine in lstAtachment[Counter])
                            {
                                WriteBuffer(ns, strLine + "\r\n");
                            }

                            // The separator before the first attachment was already written after
                            // the text part, so separators are only needed between attachments.
                            if (Counter < _atachment.Count - 1)
                            {
                                WriteBuffer(ns, "--" + strBoundary + "\r\n");
                            }
                        }
                    }

                }
                WriteBuffer(ns, "\r\n");
                // The closing delimiter is followed by CRLF, a dot and CRLF, which ends the DATA
                // phase. The server answers 250 once it has accepted the message.
                WriteBuffer(ns, "--" + strBoundary + "--" + "\r\n" + "." + "\r\n");
                // Wyślij wiadomość jak zostanie wysyłą to serwer zwróci wiadomość jej treść.
                sRetcode = GetSmtpResponse(ReadBuffer(ns));
                if (sRetcode != 250)
                {
                    strServerMessage = "Błąd złożenia treśći wiadomości SMTP:" + sRetcode.ToString();
                    throw (new System.SystemException());
                }

                // informuj serwer SMTP ze zamykasz poączenie
                WriteBuffer(ns, "quit" + "\r\n");

            }
            catch (Exception ex)
            {
                //połączenie mogło zostać zerwane: błąd zapisu QUIT nie zmienia wyniku
                try { WriteBuffer(ns, "QUIT\r\n"); } catch (Exception) { }

                // The server-step message is appended to the exception text. The same string is
                // returned through the ref parameter and stored in mstrErrDesc, and -1 overwrites
                // any code a helper set, such as -3 or -4.
                strErrDesc = ex.Message + ":" + strServerMessage + ":SendEmail-clsSendMail";
                functionReturnValue = false;
                mstrErrDesc = strErrDesc;
                mintErrNum = -1;
            }
            finally
            {
                // An SslStream here was created with leaveInnerStreamOpen set to true, so
                // disposing it leaves the socket open; disposing the TcpClient then closes the
                // connection.
                if (ns != null) ns.Dispose();
                if (client != null) client.Dispose();
            }
            return functionReturnValue;
            #endregion
        }

        /// <summary>
        /// Turns each "&lt;BR&gt;" into a bare carriage return, then base64-encodes the UTF-8 bytes
        /// as one unbroken string. For example, "ą" is two UTF-8 bytes and becomes four base64
        /// characters.
        /// </summary>
        private string strConvertCharBase64(string strString)
        {
            #region "StrConvertCharBase64"

            strString = strString.Replace("<BR>", "\r");

            byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(strString);
            string strUTF8 = System.Convert.ToBase64String(utf8Bytes);

            return (strUTF8);
            #endregion
        }
        /// <summary>
        /// Replaces each Polish diacritic listed with its UTF-8 bytes in quoted-printable =XX form,
        /// for example "ł" becomes "=C5=82", and leaves every other character as it is. The final
        /// "&lt;BR&gt;" replacement runs for every strType, not only HTML.
        /// </summary>
        private string strConvertCharUtf8(string strString, string strType)
        {
            #region "strConvertCharUtf8"

            string strUTF8 = strString.Replace("Ą", "=C4=84");
            strUTF8 = strUTF8.Replace("Ż", "=C5=BB");
            strUTF8 = strUTF8.Replace("Ź", "=C5=B9");
            strUTF8 = strUTF8.Replace("Ń", "=C5=83");
            strUTF8 = strUTF8.Replace("Ę", "=C4=98");
            strUTF8 = strUTF8.Replace("Ó", "=C3=93");
            strUTF8 = strUTF8.Replace("Ł", "=C5=81");
            strUTF8 = strUTF8.Replace("Ś", "=C5=9A");
            strUTF8 = strUTF8.Replace("Ć", "=C4=86");
            strUTF8 = strUTF8.Replace("ą", "=C4=85");
            strUTF8 = strUTF8.Replace("ż", "=C5=BC");
            strUTF8 = strUTF8.Replace("ź", "=C5=BA");
            strUTF8 = strUTF8.Replace("ń", "=C5=84");
            strUTF8 = strUTF8.Replace("ę", "=C4=99");
            strUTF8 = strUTF8.Replace("ó", "=C3=B3");
            strUTF8 = strUTF8.Replace("ł", "=C5=82");
            strUTF8 = strUTF8.Replace("ś", "=C5=9B");
            strUTF8 = strUTF8.Replace("ć", "=C4=87");

            if (strType == "HTML")
            {
                strUTF8 = strUTF8.Replace("\r", "<BR>");
            }
            strUTF8 = strUTF8.Replace("<BR>", "\r");
            return (strUTF8);
            #endregion
        }
        private int GetSmtpResponse(string sResponse)
        {
            #region "getsmtpresponse"

            int RetCode = 0;

            // The code is the text before the first space, or before the first dash when a dash
            // comes earlier, as on continuation lines: "250-SIZE 100" gives 250 and "220 ready"
            // gives 220. If no space is found at a positive index, the result is 0.
            int spos = sResponse.IndexOf(" ");
            int spos2 = sResponse.IndexOf("-");
            if (spos2 > 0 && spos2 < spos) spos = sResponse.IndexOf("-");
            try
            {
                if (spos > 0) RetCode = int.Parse(sResponse.Substring(0, spos));
            }
            catch (Exception)
            {
                // A non-numeric prefix records -2 without throwing and returns 0, so callers fail
                // their own code check instead.
                mstrErrDesc = "GetSmtpResponse:clsSendMail";
                mintErrNum = -2;
            }
            return (RetCode);

            #endregion
        }


        /// <summary>
        /// Encodes with ASCII, so any non-ASCII character becomes '?'; subject and body reach this
        /// method already base64-encoded and pass unchanged. An IOException becomes error -3 and an
        /// SmtpException, so the caller's catch ends the session.
        /// </summary>
        private void WriteBuffer(Stream ns, string sBuffer)
        {
            #region "writebuffer"

            try
            {
                byte[] WriteBuf = System.Text.Encoding.ASCII.GetBytes(sBuffer);
                ns.Write(WriteBuf, 0, WriteBuf.Length);
            }
            catch (IOException ex)
            {
                mstrErrDesc = ex.Message + "WriteBuffer:clsSendMail : Error sending data to Smtp server.";
                mintErrNum = -3;
                throw new System.Net.Mail.SmtpException("Error sending data to Smtp server.");
            }
            #endregion
        }

        //STARTTLS, gdy jest login i serwer je oferuje: dalej (w tym ehlo) w połączeniu szyfrowanym
        private Stream StartTls(Stream ns, string strServer, string strUser, ref string sBufferRead)
        {
            // Returns the plain stream unchanged when no user is set or the EHLO reply does not
            // mention STARTTLS. The caller then skips AUTH, because it only authenticates over an
            // SslStream.
            if (strUser == "" || sBufferRead.IndexOf("STARTTLS") < 0) return ns;

            WriteBuffer(ns, "STARTTLS" + "\r\n");
            // A 220 reply means the server is ready for the TLS handshake; anything else aborts
            // before any credentials are sent.
            if (GetSmtpResponse(ReadBuffer(ns)) != 220)
            {
                throw (new System.SystemException("Błąd STARTTLS serwera SMTP"));
            }
            // AuthenticateAsClient checks the server certificate against strServer and throws if
            // the handshake fails, which the caller's catch turns into a failed session.
            SslStream ssl = new SslStream(ns, true);
            ssl.AuthenticateAsClient(strServer);
            // SMTP requires a new EHLO after STARTTLS. Its reply replaces sBufferRead through the
            // ref parameter, so the AUTH check sees the capabilities offered over TLS rather than
            // the plain-text list.
            WriteBuffer(ssl, "ehlo -a" + "\r\n");
            sBufferRead = ReadBuffer(ssl);
            return ssl;
        }

        //koniec odpowiedzi serwera: wiersz zakończony CRLF, bez '-' po kodzie
        private bool IsSmtpResponseEnd(string sResponse)
        {
            // Finds the start of the last line by searching backward from just before the final
            // CRLF; Math.Max keeps the start index from going negative on strings shorter than two
            // characters.
            int intLine = sResponse.LastIndexOf('\n', Math.Max(sResponse.Length - 2, 0)) + 1;
            // The reply is complete when it ends in CRLF, its last line is longer than four
            // characters, and the fourth character is not '-'. Example: "250-A\r\n250 OK\r\n" has
            // length 15; the search from 13 finds '\n' at 6, the last line starts at 7, and index
            // 10 is a space, so the reply is complete.
            return sResponse.EndsWith("\r\n") && sResponse.Length - intLine > 4 && sResponse[intLine + 3] != '-';
        }

        private string ReadBuffer(Stream ns)
        {
            #region "readbuffer"

            // Replies longer than 1024 bytes are cut off. The whole buffer is decoded, so unused
            // bytes come back as '\0' characters after the reply text.
            byte[] ReadBuf = new byte[1024];
            int READRESPONSE_TIMEOUT = 20000; //Max. time to wait for a response, in milliseconds
            int RetCode = 0;
            int Sum = 0;

            // Before STARTTLS the stream is a NetworkStream and is polled through DataAvailable.
            // After STARTTLS it is an SslStream, which has no DataAvailable, so it is read with a
            // timeout instead.
            NetworkStream nsNet = ns as NetworkStream;
            int StartTick = Environment.TickCount;
            try
            {
                //połączenie szyfrowane: czytaj do końca odpowiedzi, najdłużej READRESPONSE_TIMEOUT na odczyt
                if (nsNet == null)
                {
                    // Each Read may wait up to 20 s. The loop stops at end of stream, on a full
                    // buffer, or once IsSmtpResponseEnd sees a finished reply, so a multi-line
                    // EHLO reply arriving in pieces is joined together.
                    ns.ReadTimeout = READRESPONSE_TIMEOUT;
                    do
                    {
                        RetCode = ns.Read(ReadBuf, Sum, ReadBuf.Length - Sum);
                        Sum += RetCode;
                    } while (RetCode > 0 && Sum < ReadBuf.Length && !IsSmtpResponseEnd(System.Text.Encoding.ASCII.GetString(ReadBuf, 0, Sum)));
                    return System.Text.Encoding.ASCII.GetString(ReadBuf);
                }
                // Polls every 100 ms for at most 20000 ms measured by TickCount; the int
                // subtraction wraps, so the elapsed time stays correct when TickCount wraps
                // around.
                while (nsNet.DataAvailable == false && Environment.TickCount - StartTick < READRESPONSE_TIMEOUT) //Wait for response
                {
                    Thread.Sleep(100);
                }
                // With no data after the wait, records -4 and throws an SmtpException, which the
                // caller's catch turns into a failed send.
                if (nsNet.DataAvailable == false)
                {
                    //If no response from the Smtp server in READRESPONSE_TIMEOUT Seconds
                    mstrErrDesc = "ReadBuffer:clsSendMail : No response received from Smtp server.";
                    mintErrNum = -4;
                    throw new System.Net.Mail.SmtpException("No response received from Smtp server.");
                }
                // Reads byte by byte whatever has already arrived, stopping as soon as no more
                // bytes are waiting or 1024 bytes have been read.
                while (Sum < ReadBuf.Length && nsNet.DataAvailable)
                //Read all data, up to 1024 bytes, but up to Response time
                {
                    RetCode = ns.ReadByte();
                    ReadBuf[Sum++] = (byte)RetCode;
                }
            }
            catch (IOException ex)
            {
                // I/O failures on either path, including a read timeout on the SslStream, are
                // recorded as -5 and rethrown as SmtpException.
                mstrErrDesc = ex.Message + "ReadBuffer:clsSendMail : Error receiving data from Smtp server.";
                mintErrNum = -5;
                throw new System.Net.Mail.SmtpException("Error receiving data from Smtp server.");
            }
            return System.Text.Encoding.ASCII.GetString(ReadBuf);
            #endregion
        }
        public MessageType EmailMessageType
        {
            #region "EmailMessageType"

            get
            {
                return (_emailMessageType);
            }
            set
            {
                _emailMessageType = value;
            }
            #endregion
        }

        /// <summary>
        /// Exposes the lines of the file currently being encoded; it is null between files because
        /// MakeAtachmentOnFile resets it.
        /// </summary>
        public ArrayList strLine
        {
            #region "strLine"

            get
            {
                return (_strLine);
            }
            #endregion
        }
        /// <summary>
        /// Lines added here from outside MakeAtachmentOnFile end up at the front of the next
        /// encoded file's list, since that method appends to the same list.
        /// </summary>
        public void AddLineAtechment(string strLine)
        {
            #region "AddLineAtechment"

            if (_strLine == null)
            {
                _strLine = new ArrayList();
            }
            _strLine.Add(strLine);
            #endregion
        }
        public void MakeAtachmentOnFile(string strAtachFile)
        {
            #region MakeAtachmentOnFile

            // To Base 64
            FileStream fs = null;
            Byte[] BufferByte;
            //Read byte
            try
            {
                fs = new System.IO.FileStream(strAtachFile, System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);

                // Reads the whole file into one array sized from its length.
                BufferByte = new Byte[fs.Length];
                fs.Read(BufferByte, 0, (int)fs.Length);

                fs.Close();
            }
            catch (Exception ex)
            {
                // Any open or read failure records -6 and returns before anything is added to
                // lstAtachment; SendMail then skips sending.
                if (fs != null) fs.Close();
                mstrErrDesc = ex.Message + "MakeAtachmentOnFile:clsSendMail";
                mintErrNum = -6;
                return;

            }

            // Convert it to a base 64 string.
            String t = "";
            try
            {
                // Test To Base64
                t = System.Convert.ToBase64String(BufferByte, 0, BufferByte.Length);
            }
            catch (ArgumentNullException ex)
            {
                mstrErrDesc = ex.Message + "MakeAtachmentOnFile:clsSendMail:Binary data array is null.";
                mintErrNum = -7;
                return;

            }
            // Create chars pack
            String strSift = "";
            String strLine = "";

            // Builds 76-character lines and flushes the last, shorter piece at the final
            // character. Example: a 100-byte file gives 136 base64 characters, split into a 76-
            // and a 60-character line. When the length is an exact multiple of 76, strSift is
            // empty at the end, so no empty line is added.
            for (int i = 0; i < t.Length; i++)
            {
                strLine = t.Substring(i, 1);
                strSift = strSift + strLine;

                if (strSift.Length == 76)
                {
                    AddLineAtechment(strSift);
                    strSift = "";
                }

                if (strSift.Length > 0 && i == t.Length - 1)
                {
                    AddLineAtechment(strSift);
                }
                strLine = "";
            }

            //pusty plik: załącznik bez linii
            lstAtachment.Add(_strLine ?? new ArrayList());
            // Reset so the next file starts a new list instead of appending to this one; the list
            // itself is now held by lstAtachment.
            _strLine = null;
            // End pack chars
            #endregion
        }


        public string FormatRFCDate(DateTime pubDate)
        {
            #region "FormatRFCDate"

            // en-GB fixes English day and month abbreviations regardless of the machine's culture.
            // The "zzz" offset, for example "+01:00", loses its colon and becomes "+0100".
            var dtfi = "ddd, dd MMM yyyy HH:mm:ss";
            var provider = new System.Globalization.CultureInfo("en-GB");
            string formatRFCDate = pubDate.ToString(dtfi, provider) + " " + pubDate.ToString("zzz").Replace(":", "");

            return (formatRFCDate);
            #endregion
        }

        /// <summary>
        /// Runs the same handshake as SendEmail using its arguments instead of the properties, then
        /// stops after MAIL FROM is accepted and sends QUIT, so no message is sent. Failures go to
        /// cErr.SaveErrLog and make the result false.
        /// </summary>
        public Boolean TestConnectToSmtp(string strSMTPUser, string strSMTPServer, int intSMTPPort, string strSMTPPass, string strMailFrom)
        {
            #region TestConnectToSmtp

            bool functionReturnValue = true;

            string strServerMessage = "";

            TcpClient client;
            try
            {
                // Unlike in SendEmail, a connection failure is caught here, so this method returns
                // false instead of throwing.
                client = new TcpClient(strSMTPServer, intSMTPPort);
            }
            catch (Exception ex)
            {
                cErr.SaveErrLog(ex.Message + ":TestConnectToSmtp:clsSendMail");
                return false;
            }

            Stream ns;

            int sRetcode;
            string sBufferRead;
            ns = client.GetStream();
            // Serwer powinien wysłać odpowiedz (kod=220) jeżeli nie wysyła err. Jeżeli serwer poprawny wysyła
            // odpowiedź gotowości do przyjęcia poczty..
            try
            {
                sRetcode = GetSmtpResponse(ReadBuffer(ns));
                if (sRetcode != 220)
                {
                    strServerMessage = "Błąd brak połączenia z portem";
                    throw (new System.SystemException());
                }

                // Niektóre servery odpowiadają podając wszystkie względem kturych mozemy sie uwierzytelnic..
                // Gwarantuje to ehlo
                // Jeżeli odpowie 501 lub 500 to komenda wysłąna nie jest prawidłowa lub na kodim
                // serwerze nie ma zastosowania
                WriteBuffer(ns, "ehlo -a" + "\r\n");
                sBufferRead = ReadBuffer(ns);
                sRetcode = GetSmtpResponse(sBufferRead);
                if (sRetcode == 501 || sRetcode == 500)
                {
                    WriteBuffer(ns, "QUIT\r\n");
                    strServerMessage = "Brak odpowiedzi poru i wskazania obiorcy SMTP";
                    throw (new SystemException());
                }

                //hasło tylko w połączeniu szyfrowanym (STARTTLS), gdy serwer je oferuje
                ns = StartTls(ns, strSMTPServer, strSMTPUser, ref sBufferRead);
                // Same rule as in SendEmail: LOGIN authentication happens only over the TLS
                // stream, and only when the post-TLS EHLO reply lists it.
                if (ns is SslStream && (sBufferRead.IndexOf("AUTH PLAIN LOGIN") >= 0 || sBufferRead.IndexOf("AUTH LOGIN PLAIN ") > 0 || sBufferRead.IndexOf("AUTH LOGIN") >= 0))
                {
                    WriteBuffer(ns, "AUTH LOGIN" + "\r\n");
                    sRetcode = GetSmtpResponse(ReadBuffer(ns));
                    if (sRetcode != 334)
                    {
                        strServerMessage = "Błąd inicjani logowania do servere SMTP (logaowanie z uwierzytelnianiem)";
                        throw (new SystemException());
                    }
                    WriteBuffer(ns, System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(strSMTPUser.ToString())) + "\r\n");
                    sRetcode = GetSmtpResponse(ReadBuffer(ns));
                    if (sRetcode != 334)
                    {
                        strServerMessage = "Błąd autoryzaji z serwerem SMTP:login nie poprawny lub nie istniejacy";
                        throw (new SystemException());
                    }
                    WriteBuffer(ns, System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(strSMTPPass.ToString())) + "\r\n");
                    sRetcode = GetSmtpResponse(ReadBuffer(ns));
                    if (sRetcode != 235)
                    {
                        strServerMessage = "Błąd autoryzaji z serwerem SMTP:hasło nie poprawne dla logina";
                        throw (new SystemException());
                    }

                }
                // A 250 or 251 reply here is the final success condition; no RCPT TO or DATA
                // follows.
                WriteBuffer(ns, "mail from:" + strMailFrom + "\r\n");
                sRetcode = GetSmtpResponse(ReadBuffer(ns));
                if (sRetcode != 250 && sRetcode != 251)
                {
                    strServerMessage = "Błąd zapisu do portu smtp-Err:mail from::250,251";
                    throw (new System.SystemException());
                }
                // informuj serwer SMTP ze zamykasz poączenie
                WriteBuffer(ns, "QUIT" + "\r\n");

            }
            catch (Exception ex)
            {
                //połączenie mogło zostać zerwane: błąd zapisu QUIT nie zmienia wyniku
                try { WriteBuffer(ns, "QUIT\r\n"); } catch (Exception) { }

                functionReturnValue = false;
                // Errors are logged rather than stored in the error fields, although ReadBuffer,
                // WriteBuffer and GetSmtpResponse may still have set mstrErrDesc and mintErrNum.
                cErr.SaveErrLog(ex.Message + ":" + strServerMessage + ":TestConnectToSmtp:clsSendMail");
            }
            finally
            {
                if (ns != null) ns.Dispose();
                if (client != null) client.Dispose();
            }
            return functionReturnValue;
            #endregion
        }

        public enum MessageType
        {
            Text = 0,
            HTML = 1
        }
    }
}
