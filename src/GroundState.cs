/// <summary>
/// Normal means opened; a GroundItem starts Closed and StrongOpen sets Normal.
/// </summary>
public enum GroundState
{
    //已打开
    Normal,
    Closed,
}
