// Stand-in for the application framework that loads this library: dictionary helpers.
using System.Collections.Generic;

namespace Ace
{
    public static class DictionaryUtils
    {
        /// <summary>
        /// Copies into target only the keys it lacks; a null source leaves target as it is.
        /// </summary>
        public static void MergeToWithoutReplacing<TKey, TValue>(Dictionary<TKey, TValue> target, Dictionary<TKey, TValue> source)
        {
            if (source == null)
            {
                return;
            }
            foreach (KeyValuePair<TKey, TValue> pair in source)
            {
                target.TryAdd(pair.Key, pair.Value);
            }
        }
    }
}
