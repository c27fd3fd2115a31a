using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;

namespace MergePdfFile
{
    class clsPublicSQL : IclsPublicSQL
    {
        //....................................
        public enum DateInterval
        {
            Year, Month, Weekday, Day, Hour, Minute, Second
        }

        //...............................................
        public String TString(String strString)
        {
            string strRet = "";
            if (strString != "")
            {
                if ((strString.Trim()) != "")
                {
                    strString = strString.Replace("'", "''");//znaki 14-10-2013
                    strRet = "N'" + strString + "'";
                }
                else
                {
                    strRet = "NULL";
                }
            }
            else
            {
                strRet = "NULL";

            }

            return strRet;
        }//.....................................
        //zwraca wartość domyślną do póki zmienna nie jest zdefiniowana
        //zwraca zmienną przekazaną
        public String NZ(String strString, String strRetValue)
        {
            String strRet = "";
            if (strString != "")
            {
                strRet = strString;
            }
            else
            {
                strRet = strRetValue;
            }
            return strRet;
        }

        //...............................................
        public String TStringNoPL(String strString)
        {
            string strRet = "";
            if (strString != "")
            {
                if ((strString.Trim()) != "")
                {
                    strString = strString.Replace("'", "''");//znaki 14-10-2013
                    strRet = "'" + strString + "'";
                }
                else
                {
                    strRet = "NULL";
                }
            }
            else
            {
                strRet = "NULL";

            }

            return strRet;
        }
        //..............................................
        //konwertuje String na booleana
        public Boolean TBool(String strChar)
        {
            Boolean blnRet;
            if (strChar != "")
            {
                if (strChar == "Y")
                {
                    blnRet = true;
                }
                else
                {
                    blnRet = false;
                }
            }
            else
            {
                blnRet = false;
            }
            return blnRet;
        }
        //.........................................
        //Formatuje datę do postaci rrrrMMdd
        public String SimpleDate(String strDateTime)
        {
            String strRet = "";

            if (strDateTime != "")
            {
                // Parsing uses the current culture and throws FormatException on text it cannot
                // read. Years up to 1900 give "", and 14 Oct 2013 gives "20131014".
                DateTime dt = Convert.ToDateTime(strDateTime);
                int intYear = dt.Year;
                if (intYear > 1900)
                {
                    int intMonth = dt.Month;
                    int intDay = dt.Day;
                    strRet = intYear.ToString() + Right("0" + intMonth.ToString(), 2) + Right("0" + intDay.ToString(), 2);
                }
                else
                {
                    strRet = "";
                }
            }
            return strRet;
        }
        //................................
        public String FormatSQLDate(String strDateTime)
        {
            String strRet = "";

            if (strDateTime != "")
            {
                // Input must be exactly yyyyMMdd or ParseExact throws. "20131014" gives
                // "2013-10-14".
                DateTime dt = DateTime.ParseExact(strDateTime, "yyyyMMdd", CultureInfo.CurrentCulture);

                int intYear = dt.Year;
                if (intYear > 1900)
                {
                    int intMonth = dt.Month;
                    int intDay = dt.Day;
                    strRet = intYear.ToString() + "-" + Right("0" + intMonth.ToString(), 2) + "-" + Right("0" + intDay.ToString(), 2);
                }
                else
                {
                    strRet = "";
                }
            }
            return strRet;
        }
        //..................................
        public String FormatSAPDate(String strDateTime)
        {
            String strRet;
            // "NULL" is treated like empty, so TString output can be passed in directly.
            if (strDateTime != "" && strDateTime != "NULL")
            {
                DateTime dt = Convert.ToDateTime(strDateTime);
                int intYear = dt.Year;
                if (intYear > 1900)
                {
                    int intMonth = dt.Month;
                    int intDay = dt.Day;
                    // A year such as 2005 becomes the int 5, and the padding below restores "05".
                    // 14 Oct 2013 gives "14/10/13".
                    intYear = Convert.ToInt32(Right(intYear.ToString(), 2));
                    strRet = Right("0" + intDay.ToString(), 2) + "/" + Right("0" + intMonth.ToString(), 2) + "/" + Right("0" + intYear.ToString(), 2);
                }
                else
                {
                    strRet = "";
                }
            }
            else { strRet = ""; }
            return strRet;
        }
        //.............................................
        public int TBoolToInt(Boolean blnVal)
        {
            int intRet = 0;
            if (blnVal == true)
            {
                intRet = 1;
            }
            return intRet;
        }
        //...........................................
        public String TBoolToString(Boolean blnVal)
        {
            String strRet = "N";
            if (blnVal == true)
            {
                strRet = "Y";
            }
            return strRet;

        }
        //.........................................
        public Double TDouble(String strVal)
        {
            double dblRet = 0;
            //kropka lub przecinek jako separator dziesiętny, niezależnie od ustawień regionalnych
            strVal = strVal.Replace(".", ",");
            //gdy to nie liczba, TryParse zwraca 0
            Double.TryParse(strVal, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("pl-PL"), out dblRet);
            return dblRet;
        }
        //....................................
        public Boolean IsNumeric(Object ValueToCheck)
        {
            Double tmpVal;
            // A null culture means the current culture. A null argument throws at ToString.
            return Double.TryParse(ValueToCheck.ToString(), System.Globalization.NumberStyles.Any, null, out tmpVal);
        }

        //Zwraca wartości z lewej strony tekstu
        public String Left(string param, int length)
        {
            //we start at 0 since we want to get the characters starting from the
            //left and with the specified length and assign it to a variable
            string result;
            // A length equal to or above the string length returns the whole string.
            if (param.Length > length)
            {
                result = param.Substring(0, length);
            }
            else
            {
                result = param;
            }
            return result;
        }


        //Zwraca wartości z prawej strony tekstu
        public String Right(string param, int length)
        {
            // Throws when length exceeds the string length. Callers prepend "0" so single digits
            // still have two characters: "0"+"7" gives "07" and "0"+"12" gives "12".
            string result = param.Substring(param.Length - length, length);
            return result;
        }

        //Zwraca wartości ze środka tekstu
        public String Mid(string param, int startIndex, int length)
        {
            string result = param.Substring(startIndex, length);
            return result;

        }
        //Zwraca wartości ze środka tekstu
        public String Mid(string param, int startIndex)
        {
            string result = param.Substring(startIndex);
            return result;

        }

        //sprawdza czy IP jest w poprawnym formacie
        public Boolean IsValidIP(string addr)
        {
            //create our match pattern
            string pattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
            //create our Regular Expression object
            Regex check = new Regex(pattern);
            //boolean variable to hold the status
            bool valid = false;
            //check to make sure an ip address was provided
            if (addr == "")
            {
                //no address provided so return false
                valid = false;
            }
            else
            {
                //address provided so use the IsMatch Method
                //of the Regular Expression object
                valid = check.IsMatch(addr, 0);
            }
            //return the results
            return valid;
        }
        //..........................................
        //Wyliczanie różnicy w datach
        public long DateDiff(DateInterval interval, DateTime date1, DateTime date2)
        {
            TimeSpan ts = date2 - date1;
            switch (interval)
            {
                // Year and Month compare calendar fields only, so 31 December to 1 January counts
                // as 1. The result is negative when date2 is earlier.
                case DateInterval.Year:
                    ///Sets the value to be returned.
                    return date2.Year - date1.Year;
                case DateInterval.Month:
                    ///Sets the value to be returned.
                    return (date2.Month - date1.Month) + (12 * (date2.Year - date1.Year));
                case DateInterval.Weekday:
                    ///Sets the value to be returned.
                    return (Fix(ts.TotalDays) / 7);
                case DateInterval.Day:
                    ///Sets the value to be returned.
                    return Fix(ts.TotalDays);
                case DateInterval.Hour:
                    ///Sets the value to be returned.
                    return Fix(ts.TotalHours);
                case DateInterval.Minute:
                    ///Sets the value to be returned.
                    return Fix(ts.TotalMinutes);
                default:
                    ///If no match, sets the value to be returned
                    ///to Seconds.
                    return Fix(ts.TotalSeconds);
            }

        }
        #region "DateAndTime.DateDiff"
        /// <summary>
        /// Truncates toward zero, so -1.5 gives -1 and 1.5 gives 1.
        /// </summary>
        private static long Fix(double Number)
        {
            if (Number >= 0)
                return ((long)Math.Floor(Number));
            return ((long)Math.Ceiling(Number));
        }
        #endregion

        //sprawdza czy tekst jest poprawną datą
        public bool IsDate(Object obj)
        {
            string strDate = obj.ToString();
            try
            {
                DateTime dt = DateTime.Parse(strDate);
                // Parsing uses the current culture. The exact MinValue and MaxValue are rejected
                // as dates.
                if (dt != DateTime.MinValue && dt != DateTime.MaxValue)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        /*
         Jak widać, składa się z takich elementów:

^ – oznacza początek wyrażenia regularnego.

([a-zA-Z0-9_\-\.]+) – jakikolwiek znak w adresie mailowym musi wystąpić co najmniej jeden raz, przy czym cyfry, litery, podkreślenie, półpauza i kropka są dozwolone.

@ – oczywiście, w związku z tym, adres email zawiera znak @ i jest to jedyne miejsce, gdzie wystąpić może.

((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+)) – żeby nie było za łatwo, to nazwa, która po małpie jest zwyczajnie adresem IP – w tej części jest właśnie definiowane dozwolone miejsce na adres IP w nawiasach kwadratowych.

([a-zA-Z]{2,63}|[0-9]{1,3}) – domena może mieć od dwóch do 63 liter, bądź być trzycyfrowa.

(\]?) – to wszystko zamknięte w drugim nawiasie kwadratowym.

$ – a to oznacza koniec wyrażenia regularnego.
         */

        public bool IsEmail(string inputEmail)
        {
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                  @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))" +
                  @"([a-zA-Z]{2,63}|[0-9]{1,3})(\]?)$";
            Regex re = new Regex(strRegex);
            if (re.IsMatch(inputEmail))
                return (true);
            else
                return (false);
        }

        public DateTime GetLastDayOfMonth(DateTime dtDate)
        {
            DateTime dtTo = dtDate;
            // set return value to the last day of the month
            // for any date passed in to the method

            // create a datetime variable set to the passed in date
            dtTo = dtDate;

            // overshoot the date by a month
            dtTo = dtTo.AddMonths(1);

            // remove all of the days in the next month
            // to get bumped down to the last day of the
            // previous month
            dtTo = dtTo.AddDays(-(dtTo.Day));

            // return the last day of the month
            return dtTo;
        }
        //..........................................................
        public String ConvertPrice(String strPriceValue)
        {
            String strRet = "";
            double dblPriceValue = 0;
            String strprice = "";
            String strpriceAfterDot = "";

            // Works only when the current culture writes ',' as the decimal separator, because the
            // branches below look for ','. Non-numeric input gives "0,00".
            if (IsNumeric(strPriceValue) == true)
            {
                // Rounds to at most 6 decimals; the padding below ensures at least 2. Under a
                // comma culture "1234,5" gives "1234,50" and then "1 234,50".
                dblPriceValue = System.Math.Round(Convert.ToDouble(strPriceValue), 6);
                strprice = Convert.ToString(dblPriceValue);

                // A comma at index 0 is also treated as having no decimal part.
                if (strprice.LastIndexOf(",") <= 0)
                {
                    strRet = strprice + ",00";
                }
                else
                {
                    strpriceAfterDot = strprice.Substring(strprice.LastIndexOf(",") + 1, strprice.Length - strprice.LastIndexOf(",") - 1);
                    if (strpriceAfterDot.Length == 1)
                    {
                        strRet = strprice + "0";
                    }
                    if (strpriceAfterDot.Length == 0)
                    {
                        strRet = strprice + "00";
                    }
                    if (strpriceAfterDot.Length >= 2)
                    {
                        strRet = strprice;
                    }
                }
            }
            else { strRet = "0,00"; }

            return ConvertPriceSpace(strRet);

        }
        //...................................
        public String ConvertPriceSpace(String strPrice)
        {
            String strRet = "";
            // Input must contain a ','; without one, lstValues[1] throws
            // ArgumentOutOfRangeException. Text after a second comma is dropped.
            List<string> lstValues = strPrice.Split(',').ToList();
            List<string> listSmallPrice = new List<string>();
            List<string> listBigPrice = new List<string>();

            string strPriceLocal = "";

            // Walks the integer part from the right and adds a space before the 4th, 7th, 10th,
            // 13th and 16th character unless it is the minus sign. "-123456" gives "-123 456".
            // Longer numbers get no further spaces.
            for (int i = 0; i < lstValues[0].Length; i++)
            {
                strPriceLocal = lstValues[0].Substring((lstValues[0].Length - i) - 1, 1); //reverse
                switch (i)
                {
                    case 3:
                    case 6:
                    case 9:
                    case 12:
                    case 15:
                        {
                            if (strPriceLocal != "-") listBigPrice.Add(" ");
                            break;
                        }
                }
                listBigPrice.Add(strPriceLocal);
            }

            strRet = "";
            for (int i = listBigPrice.Count; i > 0; i--)
            {
                strRet += listBigPrice[(i) - 1];
            }
            // An empty integer part, as in ",5", becomes "0,5".
            if (strRet == "") { strRet = "0"; }
            strRet = strRet + "," + lstValues[1];


            return strRet;
        }
        //.................................................
        public String ReplaceListOnString(ref List<string> lstList, string strSeparator)
        {
            String strRet;
            String[] sLines = new String[lstList.Count];
            if (lstList.Count > 0)
            {
                for (int i = 0; i < lstList.Count; i++)
                {
                    // A null element throws here. An empty list joins to "".
                    sLines[i] = lstList[i].ToString();
                }
            }
            strRet = String.Join(strSeparator, sLines);
            return strRet;
        }
        //..........................................
        public String FileData(int intNextFile)
        {
            string strRet = "";
            //jeden odczyt zegara, numer pliku dodany jako sekundy
            DateTime dtFile = DateTime.Now.AddSeconds(intNextFile);
            strRet = dtFile.Year.ToString() + Right("0" + dtFile.Month.ToString(), 2) + Right("0" + dtFile.Day.ToString(), 2) + "g" + Right("0" + dtFile.Hour.ToString(), 2) + "_" + Right("0" + dtFile.Minute.ToString(), 2) + "_" + Right("0" + dtFile.Second.ToString(), 2);
            return strRet;
        }
        //..................................
        public Boolean IsTime(String strTime, ref String strTimeRet) //if "02:14" return "2:14"
        {
            bool isRet = false;

            // do tablicy poszczególne elementy
            string[] sTime = strTime.Split(':');

            if (sTime.Length == 1)
            {
                //zakres 2400 2359
                if (sTime[0].Length == 4)
                {
                    strTime = Left(sTime[0], 2) + ":" + Right(sTime[0], 2);
                    sTime = strTime.Split(':');
                }
                if (sTime[0].Length == 3)
                {
                    strTime = "0" + Left(sTime[0], 1) + ":" + Right(sTime[0], 2);
                    sTime = strTime.Split(':');
                }
            }

            if (sTime.Length == 2)
            {
                string strHour = sTime[0];
                string strMinute = sTime[1];

                if (IsNumeric(strHour) && IsNumeric(strMinute))
                {
                    // Accepts two-digit hour and minute ("09:05") or single digits for both
                    // ("9:5"). Mixed forms such as "09:5" fail. The Convert calls run only after
                    // the length check succeeds.
                    if ((strHour.Length == 2 && strMinute.Length == 2)
                    || (strHour.Length == 1 && Convert.ToInt32(strHour) < 10 && strMinute.Length == 1 && Convert.ToInt32(strMinute) < 10))
                    {
                        if (IsNumeric(strHour) && IsNumeric(strMinute))
                        {
                            int intHour = Convert.ToInt32(strHour);
                            int intMinute = Convert.ToInt32(strMinute);

                            if (intHour >= 0 && intHour < 24
                            && intMinute >= 0 && intMinute < 60)
                            {
                                isRet = true;
                                // strTimeRet receives the expanded form, for example "09:30" from
                                // "930". On failure it is left unchanged.
                                strTimeRet = strTime;
                            }
                        }
                    }
                }
            }
            return isRet;
        }
        //........................................
        public String FormatTime(String strTime)
        {
            String strRet = "";
            // Takes two characters from each end and drops the colon: "9:05" gives "9:05" and
            // "0930" gives "09:30". Input shorter than 2 characters throws in Right.
            String strLeft = Left(strTime, 2).Replace(":", "");
            String strRight = Right(strTime, 2).Replace(":", "");
            strRet = strLeft + ":" + strRight;
            return strRet;
        }
        //...................................
        //ta funkcja analizuje braki w zapisie daty
        public DateTime SimpleData(DateTime dtData)
        {
            String strYear = dtData.Year.ToString();
            String strMonth = dtData.Month.ToString();
            String strDay = dtData.Day.ToString();
            // The round trip through a yyyy-MM-dd string drops the time of day, so the result is
            // that date at midnight.
            String strRet = strYear + "-" + Right("0" + strMonth, 2) + "-" + Right("0" + strDay, 2);

            return Convert.ToDateTime(strRet);
        }//koniec
        //............................

    }

    interface IclsPublicSQL
    {
        String TString(String strString);
    }
}
