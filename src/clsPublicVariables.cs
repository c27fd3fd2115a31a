/*
 * Holds application-wide settings as public static fields, readable and writable anywhere without
 * an instance; none has an initializer, so strings start null, booleans false and the integer
 * zero.
 */
using System;

namespace MergePdfFile
{
    class clsPublicVariables
    {
        public static String gstrCompanyName;
        public static String gstrDateCompilation;

        public static Boolean gblnInfoFormCryptActive;
        public static String gstrAppWersion;
        public static String gstrAppDateEndToUse;
        public static String gstrAppDateEndToUseClient;
        public static Boolean gblnAppDebagProduct;
        public static Boolean gblnAppDemoProduct;
        public static Boolean gblnBlockAppToUse;
        public static int gintDayDemoWersion;

        public static String gstrDateUseEmptyPdfLogo;
    }
}
