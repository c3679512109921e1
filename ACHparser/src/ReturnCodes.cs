/// <summary>
/// Two enums classify NOC and return kinds, each with None as 0.
/// </summary>
public enum NOCType
{
    None = 0,
    RegularNOC = 1,
    CrossBorderRegularNOC = 2,
    RefusedNOC = 3,
    CrossBorderRefusedNOC = 4
}

public enum ReturnType
{
    None = 0,
    RegularReturn = 1,
    DishonoredReturn = 2,
    ContestedDishonoredReturn = 3
}
