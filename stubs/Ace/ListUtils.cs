// Stand-in for the application framework that loads this library: list helpers.
using System.Collections.Generic;

namespace Ace
{
    public static class ListUtils
    {
        public static bool IsNullOrEmpty<T>(List<T> list)
        {
            return list == null || list.Count == 0;
        }
    }
}
