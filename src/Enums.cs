/// <summary>
/// Integer-backed enumerations used by the move code. Each two-way switch puts its active choice at
/// 1 and its inactive one at 0, so a zeroed field defaults to Skip, Import, Disabled, NoConfirm or
/// Hidden. The flag enums give each member its own power of two, so members can be combined with
/// bitwise OR.
/// </summary>
public enum OverwriteMode : int
{
    Overwrite = 1,
    Skip = 0,
}

public enum TransferDirection : int
{
    Export = 1,
    Import = 0,
}

public enum MediaKind : int
{
    /// <summary>
    /// Unknown is 65535, the largest unsigned 16-bit value, well apart from the numbered kinds.
    /// </summary>
    Unknown = 65535,
    Kind3 = 3,
    Kind2 = 2,
    Kind1 = 1,
    Kind0 = 0,
}

public enum AccessFlags : int
{
    /// <summary>
    /// Each member is a single bit and 8 has no name here, so Bit0 | Bit2 gives 5.
    /// </summary>
    Bit5 = 32,
    Bit4 = 16,
    Bit2 = 4,
    Bit1 = 2,
    Bit0 = 1,
}

public enum EnableState : int
{
    Enabled = 1,
    Disabled = 0,
}

public enum EventKind : int
{
    Kind23 = 23,
    Kind20 = 20,
    Kind18 = 18,
    Kind17 = 17,
    Kind7 = 7,
    Kind4 = 4,
    Kind2 = 2,
    Kind1 = 1,
}

public enum ResultCode : int
{
    /// <summary>
    /// All values are negative, so each has the top bit of its 32-bit form set.
    /// </summary>
    Fail = -2147467259,
    Pointer = -2147467261,
    NotImplemented = -2147467263,
    InvalidArgument = -2147024809,
    OutOfMemory = -2147024882,
    Unexpected = -2147418113,
    /// <summary>
    /// Each hex suffix matches the low bits of the value: -2147206487 is 0x80043AA9.
    /// </summary>
    Error43AA9 = -2147206487,
    Error43AA8 = -2147206488,
    Error43AA7 = -2147206489,
    Error43AA6 = -2147206490,
    Error43AA5 = -2147206491,
    Error43AA3 = -2147206493,
    Error43AA2 = -2147206494,
    Error43AA1 = -2147206495,
    Error43A9E = -2147206498,
    Error43A9D = -2147206499,
    Error43A9C = -2147206500,
    Error43A9B = -2147206501,
    Error43A9A = -2147206502,
    Error43A06 = -2147206650,
    Error43A05 = -2147206651,
    Error43A04 = -2147206652,
    Error43A03 = -2147206653,
    Error43A02 = -2147206654,
    Error43A01 = -2147206655,
    Error4269C = -2147211620,
    Error4269B = -2147211621,
    Error42696 = -2147211626,
    Error42697 = -2147211625,
    Error43A99 = -2147206503,
    Error4268C = -2147211636,
    Error4268B = -2147211637,
    Error42686 = -2147211642,
    Error42687 = -2147211641,
    Error42685 = -2147211643,
}

public enum MoveState : int
{
    /// <summary>
    /// Members are declared out of order; their initialisers, not their positions, fix the values.
    /// </summary>
    State7 = 7,
    State4 = 4,
    State3 = 3,
    State2 = 2,
    State1 = 1,
    State16 = 16,
    State15 = 15,
    State14 = 14,
    State13 = 13,
    State12 = 12,
    State11 = 11,
    State10 = 10,
    State9 = 9,
    State8 = 8,
    State6 = 6,
    State5 = 5,
    State0 = 0,
}

public enum ConfirmMode : int
{
    Confirm = 1,
    NoConfirm = 0,
}

public enum PriorityLevel : int
{
    Level4 = 4,
    Level3 = 3,
    Level2 = 2,
    Level1 = 1,
    Level0 = 0,
}

public enum VisibilityState : int
{
    Visible = 1,
    Hidden = 0,
}

public enum SortOrder : int
{
    Order2 = 2,
    Order1 = 1,
    Order0 = 0,
}

public enum ItemFlags : int
{
    Bit5 = 32,
    Bit4 = 16,
    Bit3 = 8,
    Bit2 = 4,
    Bit1 = 2,
    Bit0 = 1,
}

public enum DeviceType : int
{
    Unknown = 255,
    Type48 = 48,
    Type32 = 32,
    Type16 = 16,
    Type25 = 25,
    Type24 = 24,
    Type23 = 23,
    Type22 = 22,
    Type21 = 21,
    Type20 = 20,
    Type19 = 19,
    Type18 = 18,
    Type17 = 17,
    Type1 = 1,
    Type0 = 0,
}

/// <summary>
/// With no members, only 0, its default, has a name, yet any int can still be stored by a cast.
/// </summary>
public enum MoveOption : int
{
}
