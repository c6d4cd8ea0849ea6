/*
 * Maps a translation tag to the tag used for the running product, so one call site can get
 * product-specific wording. The constructor picks one of two fixed tables from
 * AppSettingsHelper.Product, and GetKeyByProduct looks tags up in it, passing unknown tags through
 * unchanged.
 */
using System.Collections.Generic;
using Torrimex.Navsuite.Common;

namespace Torrimex.Toolkit.LanguageTranslation
{
    public class LanguageByProduct
    {
        /// <summary>
        /// Refers to one of the static tables below, so every instance for the same product shares
        /// it.
        /// </summary>
        Dictionary<string, string> _productKeys;

        ProductCode _productCode;

        public LanguageByProduct()
        {
            _productCode = AppSettingsHelper.Product;

            switch (_productCode)
            {
                case ProductCode.Northstar:
                    _productKeys = NorthstarKeys.ProductKeys;
                    break;

                case ProductCode.Simrad:
                    _productKeys = SimradKeys.ProductKeys;
                    break;

                // Any other product code uses the Northstar table.
                default:
                    _productKeys = NorthstarKeys.ProductKeys;
                    break;
            }
        }

        /// <summary>
        /// Lookup is case-sensitive, so "SOUNDER:" and "Sounder" are separate entries; under Simrad
        /// "Sounder" gives "SimradSounder", while a tag in neither table, say "Depth", comes back
        /// as "Depth".
        /// </summary>
        public string GetKeyByProduct( string prKey)
        {
            string value;
            if (!_productKeys.TryGetValue(prKey, out value))
            {
                value = prKey;
            }                 

            return value;           
        }

        static class NorthstarKeys
        {
            public static Dictionary<string, string> ProductKeys;

            /// <summary>
            /// Built once, on first use of the class; a repeated key in these Add calls would throw
            /// from the static constructor.
            /// </summary>
            static NorthstarKeys()
            {
                ProductKeys = new Dictionary<string, string>();

                // Most entries map a tag to itself; ApplicationTypeSounder is redirected to the
                // plain Sounder tag.
                ProductKeys.Add("Sounder", "Sounder");
                ProductKeys.Add("SOUNDER:", "SOUNDER:");
                ProductKeys.Add("Sounder|Diagnostics", "Sounder|Diagonstics");
                ProductKeys.Add("Sounder Speed Filter", "Sounder Speed Filter");
                ProductKeys.Add("Sounder Speed Offset", "Sounder Speed Offset");
                ProductKeys.Add("Sounder Diagnostics", "Sounder Diagnostics");
                ProductKeys.Add("ApplicationTypeSounder", "Sounder");
                ProductKeys.Add("No Sounder Data", "No Sounder Data");
                ProductKeys.Add("Waypoints|Routes|& Tracks", "Waypoints|Routes|& Tracks");
            }
        }

        static class SimradKeys
        {
            public static Dictionary<string, string> ProductKeys;

            static SimradKeys()
            {
                ProductKeys = new Dictionary<string, string>();

                // Each target carries a Simrad prefix, so Simrad wording comes from rows under
                // those prefixed tags in the language files.
                ProductKeys.Add("Sounder", "SimradSounder");
                ProductKeys.Add("SOUNDER:", "SimradSOUNDER:");
                ProductKeys.Add("Sounder|Diagnostics", "SimradSounder|Diagonstics");
                ProductKeys.Add("Sounder Speed Filter", "SimradSounder Speed Filter");
                ProductKeys.Add("Sounder Speed Offset", "SimradSounder Speed Offset");
                ProductKeys.Add("Sounder Diagnostics", "SimradSounder Diagnostics");
                ProductKeys.Add("ApplicationTypeSounder", "SimradApplicationTypeSounder");
                ProductKeys.Add("No Sounder Data", "SimradNo Sounder Data");
                ProductKeys.Add("Waypoints|Routes|& Tracks", "SimradWaypoints|Routes|& Tracks");
           }
        }
    }
}
