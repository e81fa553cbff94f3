/// <summary>
/// Dies as E_Nam does.
/// </summary>
public class E_Nhim : E_Nam {
}
