/// <summary>
/// Mutable value type pairing an Id with Start and End; the static None, -1, is a settable field.
/// </summary>
public struct ItemRange
{
    public int Id;
    public int Start;
    public int End;
    public static int None = -1;
}
