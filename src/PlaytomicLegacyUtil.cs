/*
 * Copies a Hashtable into a typed Dictionary, casting each key and value; a wrong type throws
 * InvalidCastException.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public static class PlaytomicLegacyUtil
{
    public static Dictionary<K, V> HashtableToDictionary<K, V>(Hashtable table)
    {
        return Enumerable.Cast<DictionaryEntry>(table)
            .ToDictionary(kvp => (K)kvp.Key, kvp => (V)kvp.Value);
    }
}
