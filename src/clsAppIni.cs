/*
 * Reads and writes string values under a fixed key in the current user's registry hive, finds the
 * default printer, and builds a hardware identification string from three BIOS properties. The
 * printer and BIOS data come from WMI queries through System.Management. Registry and printer
 * failures are caught and passed to the error logger held in the static field, and callers get an
 * empty string or false instead. GetHardwareKey calls the three BIOS getters in turn and joins
 * their results.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

using System.Management;

namespace MergePdfFile
{
    class clsAppIni
    {
        private const string CLASE_NAME = "clsAppIni";
        /// <summary>
        /// Static, so all instances share one logger, and each constructor call replaces it with a
        /// new one.
        /// </summary>
        private static clsError cErr; //wszyskie logi przesyłane będą do tego obiektu
        //..............................................................................
        public clsAppIni()
        {
            cErr = new clsError();
        }
        //---------------odczyt wartości rejestru-----------------------
        public string GetRejestrValue(String strKeyReg)
        {
            String strRegValRet = "";
            RegistryKey openKey;
            RegistryKey localKey;
            String keyValue;
            bool blnRet;

            try
            {
                //Rejestr użytkownika
                localKey = Registry.CurrentUser;

                keyValue = @"Software\Ralnomex\MergePdfFile";
                // OpenSubKey returns null when the key has never been written, so a first run
                // falls through and returns an empty string.
                openKey = localKey.OpenSubKey(keyValue);

                blnRet = openKey != null;

                if (blnRet)
                {
                    // GetValue returns null for a missing value name; a stored value that is not a
                    // string makes the cast throw, which the catch logs.
                    strRegValRet = (String)openKey.GetValue(strKeyReg);
                }
            }
            catch (Exception e)
            {
                cErr.SaveErrLog(e.Message + ":GetRejestrValue:" + strKeyReg + ":" + CLASE_NAME);
            }

            // Turns a null result into an empty string, so callers never receive null.
            blnRet = strRegValRet != null;
            if (!blnRet)
            {
                strRegValRet = "";
            }

            return strRegValRet;
        }
        //------------------------------------------------
        public bool SaveRejestrValue(String strSubKey, String strValueReg) 
        {
            bool blnRet = true;
            try
            {
                RegistryKey subKey;
                RegistryKey localKey = Registry.CurrentUser;

                String keyValue = @"Software\Ralnomex\MergePdfFile";
                // CreateSubKey opens the key or creates it, so the first save also creates the key
                // path.
                subKey = localKey.CreateSubKey(keyValue);                
                subKey.SetValue(strSubKey, strValueReg);//zapis w wybranym rejestrze
            }
            catch (Exception e)
            {
                blnRet = false;
                cErr.SaveErrLog(e.Message + ":SaveRejestrValue:" + strSubKey + ":" + strValueReg + ":" + CLASE_NAME);
            }            
            // Returns false only when an exception was logged.
            return blnRet; 
        }
        //...................................................
        public String GetDefaultPrinter()
        {
            String Query = "SELECT * FROM Win32_Printer";
            String Result = "";
            try
            {
                ObjectQuery oq = new ObjectQuery(Query);
                ManagementObjectSearcher mos = new ManagementObjectSearcher(oq);
                ManagementObjectCollection moc = mos.Get();
                ManagementObject mo;
                PropertyDataCollection pdc;

                //--------------
                foreach (ManagementObject RetRes in moc)
                {
                    mo = RetRes;
                    pdc = mo.Properties;
                        // The loop does not stop at the first match, so if several printers report
                        // Default the last one wins, and if none does the result stays empty. A
                        // missing Default value makes the cast throw, and the catch then returns
                        // an empty string.
                        if ((bool)mo["Default"])
                        {
                            Result = mo["Name"].ToString();
                        }
                    
                }
                //--------------
            }
            catch (Exception e)
            {
                Result = "";
                cErr.SaveErrLog(e.Message + ":GetDefaultPrinter:" + CLASE_NAME);
            }
            return Result;
        }
        //..........................................................
        public String GetHardwareKey() 
        {
            String tempValue = "";
            String keyValue;

            // The result has the shape serial+maker+caption, and any part may be the fallback text
            // None or ERROR set by the getters.
            keyValue = GetBiosNumber() + "+" + GetBIOSmaker() + "+" + GetBIOScaption();

            // Trim only removes whitespace at the two ends, not around the plus signs.
            tempValue = keyValue.Trim();
            return tempValue;
        }
        //..........................................
        public String GetBiosNumber() //Serial
        {
            // None remains when the query returns no BIOS objects.
            string result = "None";

            //jeśli wersja windows posiada 64 bity to inaczej rejestr musi być sprawdzony
            ManagementObjectSearcher mgtSearcher;
            // Picks the WMI class by whether the platform enum's name contains 64 after its first
            // character; the same test is repeated in the other two BIOS getters.
            if (Environment.OSVersion.Platform.ToString().IndexOf("64") > 0)
            {
                mgtSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win64_BIOS");
            }
            else
            {
                mgtSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BIOS");
            }


            // Errors from running the query itself are not caught here and reach the caller. Only
            // a failed property read, such as a null SerialNumber, is turned into ERROR, and with
            // several objects the last one wins.
            foreach (ManagementObject sObject in mgtSearcher.Get())
            {
                try
                {
                    result = sObject.GetPropertyValue("SerialNumber").ToString();
                }
                catch
                {
                    result = "ERROR";
                }
            }
            return result;
        }
        //...................................................
        public String GetBIOSmaker()
        {
            // Same pattern as GetBiosNumber, reading Manufacturer instead.
            string result = "None";

            ManagementObjectSearcher mgtSearcher;
            if (Environment.OSVersion.Platform.ToString().IndexOf("64") > 0)
            {
                mgtSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win64_BIOS");
            }
            else
            {
                mgtSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BIOS");
            }

            foreach (ManagementObject sObject in mgtSearcher.Get())
            {
                try
                {
                    result = sObject.GetPropertyValue("Manufacturer").ToString();
                }
                catch
                {
                    result = "ERROR";
                }
            }
            return result;

        }
        //..............................................
        public String GetBIOScaption() 
        {
            // Same pattern as GetBiosNumber, reading Caption instead.
            string result = "None";

            ManagementObjectSearcher mgtSearcher;
            if (Environment.OSVersion.Platform.ToString().IndexOf("64") > 0)
            {
                mgtSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win64_BIOS");
            }
            else
            {
                mgtSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BIOS");
            }

            foreach (ManagementObject sObject in mgtSearcher.Get())
            {
                try
                {
                    result = sObject.GetPropertyValue("Caption").ToString();
                }
                catch
                {
                    result = "ERROR";
                }
            }
            return result;
        }
        
    }
}
