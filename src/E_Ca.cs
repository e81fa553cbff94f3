/// <summary>
/// Dies as E_Nam does.
/// </summary>
public class E_Ca : E_Nam {
}
