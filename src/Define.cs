public enum TEAM
{
    RED,
    BLUE
}

/// <summary>
/// The two lanes. StageRandUnit picks every value from LEFT to RIGHT.
/// </summary>
public enum OBJTYPE
{
    LEFT,
    RIGHT
}

public enum UNITTYPE
{
    BOXMAN,
    FROGMAN,
    ARCHER,
    AXE,
    VAM,
    BEAR,
    ELF,
    FRANKY,
    CKNIGHT,
    KING,
    NURSE,
    MARCHER,
    BKNIGHT,
    GOLEM,
    DEVIL,
    ROMAN,
    KNIGHT,
    THIEF,
    GOST,
    MUMMY,
    WIZARD,
    PIRATE,
    ORC,
    SURGEON,
    SANTA,
    PUMPKIN,
    WARRIOR,
    SNOWMAN,
    MKNIGHT,
    SNOWWOMAN,
    MPLANT,
    WOOPA,
    SURGEONZ,
    POLICE,
    REINDEER,
    SHAMAN
}
