/*
 * Mutable value type pairing a grid row and column with x, y coordinates.
 */
namespace Torbelio.Baselib.Structs;

public struct HolePosition(int row, int col, double x, double y)
{
    public int Row = row;
    public int Col = col;
    public double X = x;
    public double Y = y;
}
