/// <summary>
/// Serializable pair of key and value strings that Unity can store.
/// </summary>
[System.Serializable]
public class DialogItem
{
    public string key;
    public string value;
}
