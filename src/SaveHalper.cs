/*
 * Stores any object as JSON text under a PlayerPrefs key and saves the prefs at once; LoadObj
 * parses that text back as T.
 */
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 把对象以Json存入PlayerPrefs
/// </summary>
public static class SaveHalper
{
    public static void SaveObj(string key, object obj)
    {
        PlayerPrefs.SetString(key, JsonConvert.SerializeObject(obj));
        PlayerPrefs.Save();
    }

    public static T LoadObj<T>(string key)
    {
        return JsonConvert.DeserializeObject<T>(PlayerPrefs.GetString(key));
    }
}
