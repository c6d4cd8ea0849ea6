// Stand-in for AppSettingsHelper of the maker's shared library Torrimex.Navsuite.Common: only the
// Product setting, read from the registry value that LT reads for the product name.
using System;
using Microsoft.Win32;

namespace Torrimex.Navsuite.Common
{
    public static class AppSettingsHelper
    {
        /// <summary>
        /// The string value "Product" of SOFTWARE\torrimex\NavSuite under LocalMachine; Northstar
        /// where the key or the value is absent or names no ProductCode.
        /// </summary>
        public static ProductCode Product
        {
            get
            {
                using (RegistryKey nav = Registry.LocalMachine.OpenSubKey("SOFTWARE\\torrimex\\NavSuite"))
                {
                    string value = nav != null ? nav.GetValue("Product") as string : null;
                    return value != null && Enum.IsDefined(typeof(ProductCode), value)
                        ? (ProductCode)Enum.Parse(typeof(ProductCode), value) : ProductCode.Northstar;
                }
            }
        }
    }
}
