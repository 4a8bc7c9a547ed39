/*
 * Adds GetValue to dictionaries: a missing key gives default(TValue), such as null for a string,
 * instead of throwing.
 */
using System.Collections.Generic;

public static class DictionaryExtension
{
    /// <summary>
    /// 取值，没有这个键时返回默认值
    /// </summary>
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key)
    {
        TValue value;
        dict.TryGetValue(key, out value);
        return value;
    }
}
