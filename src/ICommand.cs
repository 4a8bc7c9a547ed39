/// <summary>
/// 一条要播放的命令
/// </summary>
public interface ICommand
{
    void Play();
}
