/*
 * Checks the application's registration and trial period, and stores a trial end date in the
 * registry. TestLicenceOnApplication compares a key built from the product name and the machine's
 * hardware key with the AppKey registry value after passing that value through clsCrypt, and when
 * they differ it decides from blnDebug, blnDemoProduct and two end dates held in
 * clsPublicVariables whether the program may run, returning a message by reference. When the
 * client end date lies too far ahead it calls SetLicencyClient to write a new one.
 */
using System;
using System.Windows.Forms;

namespace MergePdfFile
{
    class clsMain
    {
        private const string CLASS_NAME = "clsMain";
        /// <summary>
        /// Created per instance in the constructor; SetLicencyClient uses these fields, while
        /// TestLicenceOnApplication builds its own local clsCrypt and clsAppIni.
        /// </summary>
        clsError cErr;
        clsPublicSQL cSQL;
        clsAppIni cAppIni;
        clsCrypt cCrypt;

        public clsMain()
        {
            cErr = new clsError();
            cSQL = new clsPublicSQL();
            cAppIni = new clsAppIni();
            cCrypt = new clsCrypt();
        }

        /// <summary>
        ///     Ustawienie licensji na wersje ProD00 i Demo
        /// </summary>
        /// <param name="blnDebug"></param>
        /// <param name="blnDemoProduct"></param>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public bool TestLicenceOnApplication(bool blnDebug, bool blnDemoProduct, ref string strMessage)
        {
            bool blnRetValue = true;
            string strSHOW = "";
            string appKey = "";
            string strName = "";
            clsCrypt cCrypt = new clsCrypt();
            clsAppIni _cAppIni_ = new clsAppIni();
            string _strHardwareKey_ = _cAppIni_.GetHardwareKey();
            // Expected key: product name, '+', then the hardware key.
            string _strAppKey_ = System.Windows.Forms.Application.ProductName + "+" + _strHardwareKey_;
            string strRight = "";
            string strRightS = "";
            strName = _cAppIni_.GetRejestrValue("AppKey");
            strRightS = cCrypt.EcryptString(strName, ref strSHOW);
            // The length test is on the raw registry value, while the split is on the transformed
            // text: its first 18 characters go to strRight and the trimmed rest becomes the key to
            // compare; when the test fails, appKey stays empty and cannot match.
            if ((strName != "") && (strName.Length > 18))
            {
                strRight = cSQL.Left(strRightS, 18);
                appKey = strRightS.Substring(18).Trim();
            }

            DateTime dt1 = DateTime.Now;
            // Both end dates are parsed from global strings in the current culture; an unparsable
            // value throws FormatException, which is not caught here.
            DateTime dt2 = Convert.ToDateTime(clsPublicVariables.gstrAppDateEndToUse);
            DateTime dt2Client = Convert.ToDateTime(clsPublicVariables.gstrAppDateEndToUseClient);

            TimeSpan timeDifference = dt2.Subtract(dt1);
            TimeSpan timeDifferenceClient = dt2Client.Subtract(dt1);

            int intDayLicence, intDayLicenceClient;

            // TimeSpan.Days truncates toward zero, so 1.9 days left gives 1 and half a day past
            // the end still gives 0; only a full day past shows as negative.
            intDayLicence = timeDifference.Days;
            intDayLicenceClient = timeDifferenceClient.Days;

            // A client date further ahead than the demo length is rewritten as demo days plus one
            // from now; intDayLicenceClient is not recomputed, so the rest of this call still uses
            // the earlier value.
            if (intDayLicenceClient > clsPublicVariables.gintDayDemoWersion)
            {
                SetLicencyClient(clsPublicVariables.gintDayDemoWersion + 1, true);
            }

            // Both sides get the same replacements, so keys that differ only in those digit pairs
            // compare equal.
            _strAppKey_ = _strAppKey_.Replace("65", "XX").Replace("56", "XX");
            appKey = appKey.Replace("65", "XX").Replace("56", "XX");

            // A matching key skips all checks: the result is true and strMessage keeps the
            // caller's value.
            if (_strAppKey_ != appKey)
            {
                // In debug mode both product kinds get the client day count as message; the result
                // is false once either count is negative, and an expired main date replaces the
                // message.
                if (blnDebug)
                {
                    if (!blnDemoProduct)
                    {
                        if (intDayLicence >= 0)
                        {
                            strMessage = "Wersja prod : Ilość dni używania : " + intDayLicenceClient.ToString();
                        }
                        else
                        {
                            strMessage = "Wersja prod : Ilość dni używania : " + intDayLicenceClient.ToString();
                        }

                        blnRetValue = true;
                        if (intDayLicenceClient < 0)
                        {
                            blnRetValue = false;
                        }

                        if (intDayLicence < 0)
                        {
                            strMessage = "Wygasła licencja wersji demonstracyjnej";
                            blnRetValue = false;
                        }
                    }

                    if (blnDemoProduct)
                    {
                        if (intDayLicenceClient >= 0)
                        {
                            strMessage = "Demo : Ilość dni używania : " + intDayLicenceClient.ToString();
                        }
                        else
                        {
                            strMessage = "Demo : Ilość dni używania : " + intDayLicenceClient.ToString();
                        }

                        blnRetValue = true;
                        if (intDayLicenceClient < 0)
                        {
                            blnRetValue = false;
                        }

                        if (intDayLicence < 0)
                        {
                            strMessage = "Wygasła licencja wersji demonstracyjnej";
                            blnRetValue = false;
                        }
                    }
                }
                else
                {
                    // Outside debug mode an unregistered full product is refused outright, while a
                    // demo runs the same date checks and also writes each message to the error
                    // log.
                    if (!blnDemoProduct)
                    {
                        strMessage = "Brak rejestracji aplikacji ";
                        blnRetValue = false;
                    }


                    if (blnDemoProduct)
                    {
                        if (intDayLicenceClient >= 0)
                        {
                            strMessage = "Demo : Ilość dni używania : " + intDayLicenceClient.ToString();
                            cErr.SaveErrLog(strMessage);
                        }
                        else
                        {
                            strMessage = "Demo : Ilość dni używania : " + intDayLicenceClient.ToString();
                            cErr.SaveErrLog(strMessage);
                        }

                        blnRetValue = true;
                        if (intDayLicenceClient < 0)
                        {
                            blnRetValue = false;
                        }

                        if (intDayLicence < 0)
                        {
                            strMessage = "Wygasła licencja wersji demonstracyjnej";
                            cErr.SaveErrLog(strMessage);
                            blnRetValue = false;
                        }

                    }
                }
            }

            return blnRetValue;
        }

        /// <summary>
        ///     Ustawienie daty wykasowania programu dla okrezolnego komputera
        /// </summary>
        public void SetLicencyClient(int intDayLic, bool blnNewSign)
        {
            string strAppIniTmp;
            string strAppCryptIn;
            DateTime dt;

            // Without blnNewSign a value is written only when the stored one is empty and its
            // EcryptString result is not a date; any other stored value is kept.
            if (blnNewSign == false)
            {
                /// odczyt rejestru
                strAppIniTmp = cAppIni.GetRejestrValue("DNE" + clsPublicVariables.gstrAppWersion.Replace(".", ""));

                if (strAppIniTmp == "")
                {
                    /// Odkodowanie
                    strAppCryptIn = "";


                    if (!cSQL.IsDate(cCrypt.EcryptString(strAppIniTmp, ref strAppCryptIn)))
                    {
                        dt = System.DateTime.Now;
                        dt = dt.AddDays(intDayLic);
                        // Converting to text and back drops fractions of a second, so the saved
                        // date matches its text form.
                        dt = Convert.ToDateTime(dt.ToString());
                        // The registry name is "DNE" plus the version without dots, e.g. "2.1.0"
                        // gives "DNE210"; the date text is passed through DecryptString before
                        // saving, while reads go through EcryptString.
                        cAppIni.SaveRejestrValue("DNE" + clsPublicVariables.gstrAppWersion.Replace(".", ""), cCrypt.DecryptString(dt.ToString()));
                    }
                }
            }

            if (blnNewSign == true)
            {
                // With blnNewSign the end date is always overwritten with now plus intDayLic days,
                // e.g. 31 sets it 31 days ahead.
                dt = System.DateTime.Now;
                dt = dt.AddDays(intDayLic);
                dt = Convert.ToDateTime(dt.ToString());
                cAppIni.SaveRejestrValue("DNE" + clsPublicVariables.gstrAppWersion.Replace(".", ""), cCrypt.DecryptString(dt.ToString()));
            }
        }
    }
}
