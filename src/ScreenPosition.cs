/// <summary>
/// Nine screen anchors in a three-by-three grid, listed row by row.
/// </summary>
public enum ScreenPosition
{
    UpperLeft,
    UpperMiddle,
    UpperRight,
    Left,
    Middle,
    Right,
    LowerLeft,
    LowerMiddle,
    LowerRight
}
