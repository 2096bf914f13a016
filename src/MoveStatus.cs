/// <summary>
/// Mutable value type reporting a move's state, completion or cancellation, and position within a
/// length.
/// </summary>
public struct MoveStatus
{
    public MoveState State;
    public MoveOption Option;
    public int Index;
    public int Count;
    public bool Completed;
    public bool Cancelled;
    public long Position;
    public long Length;
}
