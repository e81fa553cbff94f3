/// <summary>
/// Dies as E_Nam does.
/// </summary>
public class E_Ech : E_Nam {
}
