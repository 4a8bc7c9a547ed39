using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示飘字
/// </summary>
public class ShowMessageCommand : ICommand
{
    string msg;
    Color color;
    bool isPlayer;

    public ShowMessageCommand(string msg, Color color, bool isPlayer)
    {
        this.msg = msg;
        this.color = color;
        this.isPlayer = isPlayer;
    }

    public void Play()
    {
        new Text { name = isPlayer ? "主角飘字" : "敌人飘字", color = color }.text = msg;
    }
}
