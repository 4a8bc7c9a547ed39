/*
 * Shows one floating message. Play makes a text object under the shared canvas, names it for the
 * player or an enemy, and asks for its removal after one second.
 */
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
        Text text = new GameObject(isPlayer ? "主角飘字" : "敌人飘字").AddComponent<Text>();
        text.transform.SetParent(GameFacade.Instance.canvas, false);
        text.color = color;
        text.text = msg;
        Object.Destroy(text.gameObject, 1f);
    }
}
