// Stands in for the Unity engine: the services its host gives the scripts (log, time, resources, saved preferences, art).
// The screen is the console: what would be drawn is printed as one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        //由宿主的帧循环设置
        public static float deltaTime { get; set; }
    }

    public static class Resources
    {
        //读取程序旁的 Resources/<path>.json
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            // A missing file throws here, unlike Unity, where Load returns null.
            return new TextAsset { text = File.ReadAllText(file) } as T;
        }
    }

    //保存在工作目录的文件里，下次运行仍在
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int index = line.IndexOf('=');
                            values[line.Substring(0, index)] = line.Substring(index + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return Values.GetValueOrDefault(key, "");
        }

        public static void SetString(string key, string value)
        {
            // The value stays in memory until Save is called, unlike Unity, which also writes
            // preferences when the application quits.
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

namespace UnityEngine.UI
{
    //只有直接放在画布下的游戏对象上的界面元素才画出来
    public class Graphic : MonoBehaviour
    {
        public Color color;

        protected void Draw(string content)
        {
            if (transform.parent != null && transform.parent.gameObject.GetComponent<Canvas>()) Debug.Log(name + "：" + content);
        }
    }

    public class Text : Graphic
    {
        string value;

        public string text
        {
            get { return value; }
            set
            {
                if (value != this.value) Draw(value);
                this.value = value;
            }
        }
    }

    public class Image : Graphic
    {
        Sprite value;

        public Sprite sprite
        {
            get { return value; }
            set
            {
                if (value != this.value) Draw(value ? value.name : "");
                this.value = value;
            }
        }
    }
}
