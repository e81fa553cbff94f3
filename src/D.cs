/// <summary>
/// Holds one public static flag, DRAW_CICLE, shared by every caller.
/// </summary>
public class D
{
    public static bool DRAW_CICLE = true;
}
