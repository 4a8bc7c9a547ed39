/// <summary>
/// 主角：猫
/// </summary>
public class Cat : Player
{
    public override void Set(PlayerAttr attr, bool isInit)
    {
        base.Set(attr, isInit);
        // Rebuilt after base.Set on every call, whatever isInit is, and each skill is given this
        // cat.
        skills = new PlayerSkillItem[] { new CatDodge(this), new CatCrit(this), new CatDoubleHit(this), new CatSharpClaw(this), new CatEyes(this) };
    }
}
