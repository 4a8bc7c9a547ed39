/*
 * Loads a JSON array of rows from a TextAsset under Resources with Json.NET. ReadJosn then keys
 * each row by its ID, and a duplicate ID throws.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 读取Resources中的Json数据表
/// </summary>
public static class ReadMessage
{
    public static Dictionary<TKey, TValue> ReadJosn<TKey, TValue>(string path) where TValue : DataModel<TKey>
    {
        return ReadJson<TValue>(path).ToDictionary(item => item.ID);
    }

    public static T[] ReadJson<T>(string path)
    {
        return JsonConvert.DeserializeObject<T[]>(Resources.Load<TextAsset>(path).text);
    }
}
