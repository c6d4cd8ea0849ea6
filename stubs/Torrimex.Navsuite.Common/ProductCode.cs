// Stand-in for ProductCode of the maker's shared library Torrimex.Navsuite.Common: only the
// products that LanguageByProduct names.
namespace Torrimex.Navsuite.Common
{
    public enum ProductCode
    {
        Northstar,
        Simrad
    }
}
