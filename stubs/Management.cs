// Zastępstwo (stub) WMI (System.Management), usługi Windows. Odpowiada na zapytania
// "SELECT * FROM Win32_BIOS" tym, co pokazuje ta maszyna (/sys/class/dmi/id), a na inne klasy
// (np. Win32_Printer) pustą listą: ta maszyna nie ma drukarek widocznych dla WMI.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObjectSearcher
    {
        private const string DMI_PATH = "/sys/class/dmi/id";
        private readonly ObjectQuery mQuery;

        public ManagementObjectSearcher(ObjectQuery query)
        {
            mQuery = query;
        }

        /// <summary>
        /// The scope argument is ignored here, whereas System.Management connects to that
        /// namespace.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString) : this(new ObjectQuery(queryString))
        {
        }

        public ManagementObjectCollection Get()
        {
            var lstObjects = new List<ManagementObject>();
            // All text after FROM counts as the class name, so an added WHERE clause gives an
            // empty list, where WMI would filter.
            string strClass = mQuery.QueryString.Substring(mQuery.QueryString.ToUpper().IndexOf(" FROM ") + 6).Trim();
            if (strClass.ToUpper() == "WIN32_BIOS" && Directory.Exists(DMI_PATH))
            {
                var oBios = new ManagementObject();
                oBios.Properties.Add("SerialNumber", ReadDmi("product_serial"));
                oBios.Properties.Add("Manufacturer", ReadDmi("bios_vendor"));
                oBios.Properties.Add("Caption", ReadDmi("bios_version"));
                lstObjects.Add(oBios);
            }
            return new ManagementObjectCollection(lstObjects);
        }

        // Pole niedostępne (brak pliku lub uprawnień) daje null, jak brak wartości w WMI
        private static string ReadDmi(string strName)
        {
            try
            {
                return File.ReadAllText(Path.Combine(DMI_PATH, strName)).Trim();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> mObjects;

        internal ManagementObjectCollection(List<ManagementObject> lstObjects)
        {
            mObjects = lstObjects;
        }

        public IEnumerator GetEnumerator()
        {
            return mObjects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        public ManagementObject()
        {
            Properties = new PropertyDataCollection();
        }

        public PropertyDataCollection Properties { get; private set; }

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        public object GetPropertyValue(string propertyName)
        {
            // An unknown property throws KeyNotFoundException here; System.Management throws
            // ManagementException.
            return Properties.Values[propertyName];
        }
    }

    public class PropertyDataCollection
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string propertyName, object value)
        {
            Values[propertyName] = value;
        }
    }
}
