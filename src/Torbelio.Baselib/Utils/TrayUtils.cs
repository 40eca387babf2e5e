/*
 * Computes geometry for a tray of round slots in a grid or hexagonal layout. It gives the inner
 * size the slots cover, each slot's centre measured from the tray's outer edge, and the tray
 * origin on a platform. The origin is the platform position of one known slot minus that slot's
 * tray position. Slots are centred in the outer size by splitting the leftover margin equally on
 * both sides. In the hexagonal layout, odd rows shift along X by offsetX and odd columns shift
 * along Y by offsetY. CalculateOffsetX and CalculateOffsetY return half a pitch only on the axis
 * of the matching movement pattern, and zero otherwise.
 */
using System;
using Avalonia;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Enums.Tray;

namespace Torbelio.Baselib.Utils;

public class TrayUtils
{
    // 计算内接高度 (XAML, 手册中 Equation 1)
    public static double CalculateInnerHeight(int rows, double diameter, double pitchY, double offsetY, TrayLayoutType layoutType)
    {
        // The hexagonal layout adds the stagger once, because shifted lines reach that far past
        // the unshifted ones: 3 rows, diameter 10, pitchY 12 and offsetY 6 give 12*2+10+6 = 40,
        // against 34 for a grid.
        if (TrayLayoutType.Hexagonal.Equals(layoutType))
            return pitchY * (rows - 1) + diameter + offsetY;
        return pitchY * (rows - 1) + diameter;
    }

    // 计算内接宽度 (XAML, 手册中 Equation 3)
    public static double CalculateInnerWidth(int columns, double diameter, double pitchX, double offsetX, TrayLayoutType layoutType)
    {
        if (TrayLayoutType.Hexagonal.Equals(layoutType))
            return pitchX * (columns - 1) + diameter + offsetX;
        return pitchX * (columns - 1) + diameter;
    }

    // 计算托盘第一个格子相对于平台的坐标 (XAML, 手册中 Equation 5 & 6)
    public static Point CalculateTrayOrigin(Point positionOnPlatform, int row, int column, int rows, int columns,
                                     double pitchX, double pitchY, double diameter,
                                     double outerHeight, double outerWidth,
                                     double offsetX, double offsetY, TrayLayoutType layoutType)
    {
        // row and column name the slot that sits at positionOnPlatform; X needs the row because
        // odd hexagonal rows shift along X.
        double originX = CalculateTrayOriginX(positionOnPlatform.X, row, column, columns, pitchX, diameter, outerWidth, offsetX, layoutType);
        double originY = CalculateTrayOriginY(positionOnPlatform.Y, row, column, rows, pitchY, diameter, outerHeight, offsetY, layoutType);
        return new Point(originX, originY);
    }

    // 计算托盘第一个 X 坐标
    public static double CalculateTrayOriginX(double positionXOnPlatform, int row, int column, int columns,
                                       double pitchX, double diameter,
                                       double outerWidth, double offsetX, TrayLayoutType layoutType)
    {
        // Subtracting the slot's offset from the tray edge gives the platform coordinate where the
        // tray coordinate is zero.
        var slotX = CalculateSlotXOnTray(row, column, columns, diameter, pitchX, outerWidth, offsetX, layoutType);
        return positionXOnPlatform - slotX;
    }

    // 计算托盘第一个 Y 坐标
    public static double CalculateTrayOriginY(double positionYOnPlatform, int row, int column, int rows,
                                       double pitchY, double diameter,
                                       double outerHeight, double offsetY, TrayLayoutType layoutType)
    {
        var slotY = CalculateSlotYOnTray(row, column, rows, diameter, pitchY, outerHeight, offsetY, layoutType);
        return positionYOnPlatform - slotY;
    }

    // 计算任意格子相对于平台的位置
    public static Point CalculateSlotOnTray(int row, int col, int rows, int columns,
                                     double diameter, double pitchX, double pitchY,
                                     double outerHeight, double outerWidth,
                                     double offsetX, double offsetY, TrayLayoutType layoutType)
    {
        var x = CalculateSlotXOnTray(row, col, columns, diameter, pitchX, outerWidth, offsetX, layoutType);
        var y = CalculateSlotYOnTray(row, col, rows, diameter, pitchY, outerHeight, offsetY, layoutType);
        return new Point(x, y);
    }

    // 计算槽的 X 坐标
    public static double CalculateSlotXOnTray(int row, int col, int columns,
                                       double diameter, double pitchX,
                                       double outerWidth, double offsetX, TrayLayoutType layoutType)
    {
        var innerWidth = CalculateInnerWidth(columns, diameter, pitchX, offsetX, layoutType);
        // Grid example: columns 4, diameter 10, pitchX 12 and outerWidth 60 give innerWidth 46 and
        // a margin of 0.5*14 = 7, so column 2 lies at 24+7+5 = 36.
        var slotX = pitchX * col + 0.5 * (outerWidth - innerWidth) + 0.5 * diameter;
        // Only odd row indices shift and row 0 stays in place; a negative odd row gives row % 2 ==
        // -1 and is not shifted.
        if (TrayLayoutType.Hexagonal.Equals(layoutType) && row % 2 == 1) slotX += offsetX; // 奇数行偏移
        return slotX;
    }

    // 计算槽的 Y 坐标
    public static double CalculateSlotYOnTray(int row, int col, int rows,
                                       double diameter, double pitchY,
                                       double outerHeight, double offsetY, TrayLayoutType layoutType)
    {
        var innerHeight = CalculateInnerHeight(rows, diameter, pitchY, offsetY, layoutType);
        var slotY = pitchY * row + 0.5 * (outerHeight - innerHeight) + 0.5 * diameter;
        // The Y stagger depends on the column index, not on the row.
        if (TrayLayoutType.Hexagonal.Equals(layoutType) && col % 2 == 1) slotY += offsetY;
        return slotY;
    }

    public static double CalculateOffsetX(TrayLayoutType layoutType, MovementPattern movementPattern, double pitchX)
    {
        // Grid layouts, and any pattern other than XSerpentine or XCircular, return 0, so the X
        // stagger only appears for a hexagonal tray moving along X.
        if (!TrayLayoutType.Hexagonal.Equals(layoutType) || (!MovementPattern.XSerpentine.Equals(movementPattern) && !MovementPattern.XCircular.Equals(movementPattern)))
            return 0;

        return 0.5 * pitchX;   // Hexagonal + X方向
    }

    public static double CalculateOffsetY(TrayLayoutType layoutType, MovementPattern movementPattern, double pitchY)
    {
        // Same rule on the Y axis, using YSerpentine or YCircular.
        if (!TrayLayoutType.Hexagonal.Equals(layoutType) || (!MovementPattern.YSerpentine.Equals(movementPattern) && !MovementPattern.YCircular.Equals(movementPattern)))
            return 0;

        return 0.5 * pitchY;   // Hexagonal + Y方向
    }
}
