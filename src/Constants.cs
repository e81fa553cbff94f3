/// <summary>
/// Constants declares no members; Tags below collects tag names as compile-time strings, so a typo
/// becomes a compile error rather than a silent mismatch.
/// </summary>
public class Constants
{
    
}

/// <summary>
/// Unity compares tags by exact string, so each value must match a tag defined in the project's tag
/// settings, including case.
/// </summary>
public class Tags
{
    public const string I_Hidden = "I_Hidden";
    public const string E_Enemy = "E_Enemy";
    public const string MarioLeg = "MarioLeg";
    public const string B_Cannon = "B_Cannon";
    public const string I_Item = "I_Item";
    public const string DownPipe = "DownPipe";
    public const string Head = "Head";
    public const string Untagged = "Untagged";
    public const string Finish = "Finish";
    public const string Player = "Player";
    public const string Trap = "Trap";
    public const string StoneBoss = "StoneBoss";
    public const string I_Lever = "I_Lever";
    public const string BulletBoss = "BulletBoss";
    public const string I_Vine = "I_Vine";
    public const string I_CameraPoint = "I_CameraPoint";
    public const string I_JumpPop = "I_JumpPop";
}
