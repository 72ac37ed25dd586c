/// <summary>
/// Holds an int as bit flags: FromInt wraps a value, the indexer reads or sets bit index (0
/// lowest), ToInt returns it; setting [3] on 0 gives 8.
/// </summary>
public class BitwiseFlag
{
    private int flags;

    public static BitwiseFlag FromInt(int value)
    {
        BitwiseFlag bitwiseFlag = new BitwiseFlag();
        bitwiseFlag.flags = value;
        return bitwiseFlag;
    }

    public bool this[int index]
    {
        get { return (flags & (1 << index)) != 0; }
        set
        {
            if (value)
                flags |= 1 << index;
            else
                flags &= ~(1 << index);
        }
    }

    public int ToInt()
    {
        return flags;
    }
}
