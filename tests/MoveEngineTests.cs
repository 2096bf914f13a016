/*
 * Tests that FireDeleted reports 0 when no handler is attached. It also checks that an attached
 * handler receives the item, the value and the low 32 bits of a long index, and that its result is
 * passed back.
 */
using Xunit;

public class MoveEngineTests
{
    [Fact]
    public void FireDeletedCallsTheHandlersWithTheLow32BitsOfTheIndex()
    {
        var engine = new MoveEngine();
        var item = new MoveItem();
        MoveItem seenItem = null;
        int seenIndex = 0;
        double seenValue = 0;
        DeletedHandler handler = (MoveItem i, int index, double value, out int result) =>
        {
            seenItem = i;
            seenIndex = index;
            seenValue = value;
            result = 7;
        };

        engine.FireDeleted(item, 1, 1, out int noHandler);
        engine._Deleted += handler;
        // 0x1_0000_0005 does not fit in an int, and the handler is expected to see only its low 32
        // bits, which are 5.
        engine.FireDeleted(item, 0x1_0000_0005L, 3, out int handled);

        Assert.Equal(0, noHandler);
        Assert.Equal(7, handled);
        Assert.Same(item, seenItem);
        Assert.Equal(5, seenIndex);
        Assert.Equal(3.0, seenValue);

        seenItem = null;
        engine._Deleted -= handler;
        engine.FireDeleted(item, 2, 3, out int removed);

        Assert.Null(seenItem);
        Assert.Equal(0, removed);
    }
}
