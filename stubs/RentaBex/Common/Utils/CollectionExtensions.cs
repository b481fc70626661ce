// Replacement for the RentaBex common plugin's collection extensions: ToList, which the files
// importing this namespace (and not System.Linq) call on dictionary key collections.
using System.Collections.Generic;

namespace RentaBex.Common.Plugin.Utils.Extensions
{
    public static class CollectionExtensions
    {
        public static List<T> ToList<T>(this IEnumerable<T> aSource)
        {
            return new List<T>(aSource);
        }
    }
}
