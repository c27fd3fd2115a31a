/*
 * Encodes and decodes strings by shifting each character code by an amount that grows with its
 * position in the string. DecryptString puts a ten-character prefix of day, month, two-digit year
 * and two random two-digit numbers in front of the text before shifting, and EcryptString removes
 * that prefix again, shifting it back and returning it through a ref parameter. The two methods
 * must use the same position schedule, so a change to one loop must be mirrored in the others.
 * EcryptStringSimple applies a flat shift of one.
 */
using System;

namespace MergePdfFile
{
    class clsCrypt
    {
        private const string CLASS_NAME = "clsCrypt";
        private clsError cErr;
        private clsPublicSQL cSQL;

        public clsCrypt()
        {
            cErr = new clsError();
            cSQL = new clsPublicSQL();
        }

        public String DecryptString(String strString)
        {
            String strRet = "";
            String strPrefix = "";
            int intL = 0;
            Random rnd = new Random();
            // Right pads to two digits; for example, day 5 gives 05, and day 15 gives 015, which
            // is cut to 15.
            String strDate = cSQL.Right("0" + DateTime.Now.Day.ToString(), 2) + cSQL.Right("0" + DateTime.Now.Month.ToString(), 2) + cSQL.Right(DateTime.Now.Year.ToString(), 2);
            // rnd.Next(1, 100) yields 1 to 99; for example, 7 gives 17, and 42 gives 142, which is
            // cut to 42, so this part is always two characters.
            strDate = strDate + cSQL.Right("1" + rnd.Next(1, 100).ToString(), 2);
            strDate = strDate + cSQL.Right("9" + rnd.Next(1, 100).ToString(), 2);
            int I = 0;
            strString = strDate + strString;
            foreach (char ch in strString)
            {
                I++;
                // Shift schedule: positions 1 to 5 shift by 1 (position 5 keeps the previous
                // value), 6 to 10 by 2, 11 to 25 by 3, and so on up to 10.
                if (I < 5) { intL = 1; }
                if (I > 5) { intL = 2; }
                if (I > 10) { intL = 3; }
                if (I > 25) { intL = 4; }
                if (I > 50) { intL = 5; }
                if (I > 100) { intL = 6; }
                if (I > 250) { intL = 7; }
                if (I > 500) { intL = 8; }
                if (I > 2500) { intL = 9; }
                if (I > 5500) { intL = 10; }
                strPrefix = Convert.ToString(Convert.ToChar(ch + intL));

                strRet = strRet + strPrefix;

                // A digit 9 shifted by one becomes a colon, so colons are written as three
                // semicolons; the same replacement is undone at the start of decoding.
                strRet = strRet.Replace(":", ";;;");//bo zastrzeżone znaki
            }
            return strRet;
        }

        public String EcryptString(String strString, ref String strPrefixRet)
        {
            String strRet = "";
            String strDataString = "";
            String strRealString = "";
            int intL = 0;
            String strPrefix = "";
            strPrefixRet = "";
            
            strString = strString.Replace(";;;", ":");//bo zastrzeżone znaki

            // Input of ten characters or fewer leaves both parts empty, so the method returns an
            // empty string and an empty prefix.
            if (strString.Length > 10)
            {
                strRet = cSQL.Left(strString, 10); //data
                strDataString = strString.Substring(10, strString.Length - 10);//dane
            }

            int I = 0;
            foreach (char ch in strRet)
            {
                I++;
                if (I < 5) { intL = 1; }
                if (I > 5) { intL = 2; }
                if (I > 10) { intL = 3; }
                if (I > 25) { intL = 4; }
                if (I > 50) { intL = 5; }
                if (I > 100) { intL = 6; }
                if (I > 250) { intL = 7; }
                if (I > 500) { intL = 8; }
                if (I > 2500) { intL = 9; }
                if (I > 5500) { intL = 10; }
                strPrefix = Convert.ToString(Convert.ToChar(ch - intL));
                strPrefixRet = strPrefixRet + strPrefix;
            }
            
            //hasło
            I = 10;
            foreach (char ch in strDataString)
            {
                I++;
                if (I < 5) { intL = 1; }
                if (I > 5) { intL = 2; }
                if (I > 10) { intL = 3; }
                if (I > 25) { intL = 4; }
                if (I > 50) { intL = 5; }
                if (I > 100) { intL = 6; }
                if (I > 250) { intL = 7; }
                if (I > 500) { intL = 8; }
                if (I > 2500) { intL = 9; }
                if (I > 5500) { intL = 10; }
                strPrefix = Convert.ToString(Convert.ToChar(ch - intL));
                strRealString = strRealString + strPrefix;
            }

            return strRealString;
        }

        //zwykłe przeslanie hasła
        public String EcryptStringSimple(String strString)
        {
            String strRealString = "";
            int intL = 0;
            String strPrefix = "";
            int I = 0;
            foreach (char ch in strString)
            {
                I++;
                intL = 1;
                
                // A character with code 0 gives -1 here, which Convert.ToChar rejects with an
                // OverflowException.
                strPrefix = Convert.ToString(Convert.ToChar(ch - intL));
                strRealString = strRealString + strPrefix;
            }

            return strRealString;
        }

    }//koniec klasy clsCrypt
}//koniec obszaru nazw MergePdfFile
