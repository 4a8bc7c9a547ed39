/*
 * A single shared table of text by key, built on the first use of Instance from the DialogInfo
 * JSON resource. Duplicate keys in that file make ToDictionary throw, and GetValue returns null
 * for an unknown key.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 本地化文本
/// </summary>
public class LocalizationManager
{
    const string DialogPath = "Data/DialogInfo";
    static LocalizationManager instance;
    Dictionary<string, string> dialogDict;

    public static LocalizationManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LocalizationManager();
            }
            return instance;
        }
    }

    LocalizationManager()
    {
        dialogDict = ReadMessage.ReadJson<DialogItem>(DialogPath).ToDictionary(item => item.key, item => item.value);
    }

    public string GetValue(string key)
    {
        return dialogDict.GetValue(key);
    }
}
