using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Model.Inspect;

public readonly struct LetterboxInfo
{
    public Image<Rgb24>? Image { get; init; }
    public int OriginalWidth { get; init; }
    public int OriginalHeight { get; init; }
    public float Scale { get; init; }
    private readonly float? _scaleY;
    /// <summary>
    /// Vertical scale; equals Scale unless a stretched resize scaled the two axes differently.
    /// </summary>
    public float ScaleY { get => _scaleY ?? Scale; init => _scaleY = value; }
    public int PadLeft { get; init; }
    public int PadTop { get; init; }
    /// <summary>
    /// Assumes the padding is symmetric; with odd leftover pixels the real output can be one pixel
    /// wider. Example: 1000 wide, scale 0.64, pad 0 gives 640.
    /// </summary>
    public int OutputSize => PadLeft * 2 + (int)Math.Floor(OriginalWidth * Scale);

    /// <summary>
    /// 将网络输出坐标 (x1, y1, x2, y2) 映射回原图坐标
    /// 参考 YOLOv11 官方 Letterbox 逆变换
    /// </summary>
    public Rectangle TransformBack(float x1, float y1, float x2, float y2,
        int? origW = null, int? origH = null)
    {
        var w = origW ?? OriginalWidth;
        var h = origH ?? OriginalHeight;

        // Boxes come in network input coordinates; padding is taken off first, then each axis's
        // scale undone. Example: x1 150 with pad 140 and scale 0.64 gives 15.625.
        Span<float> unpadded =
        [
            x1 - PadLeft,
            y1 - PadTop,
            x2 - PadLeft,
            y2 - PadTop
        ];
        // 2. 反缩放
        Span<float> restored =
        [
            unpadded[0] / Scale,
            unpadded[1] / ScaleY,
            unpadded[2] / Scale,
            unpadded[3] / ScaleY
        ];

        // 4. Clamp to image bounds
        restored[0] = Math.Clamp(restored[0], 0, w - 1);
        // Clamping to the last pixel keeps boxes that run into the padding inside the photo.
        restored[1] = Math.Clamp(restored[1], 0, h - 1);
        restored[2] = Math.Clamp(restored[2], 0, w - 1);
        restored[3] = Math.Clamp(restored[3], 0, h - 1);

        // 5. 计算 Rectangle（四舍五入）
        float width = Math.Max(0, restored[2] - restored[0]);
        // Negative sizes after clamping become zero-size rectangles.
        float height = Math.Max(0, restored[3] - restored[1]);

        return new Rectangle(
            (int)Math.Round(restored[0]),
            (int)Math.Round(restored[1]),
            (int)Math.Round(width),
            (int)Math.Round(height)
        );
    }


    /// <summary>
    /// 计算 Letterbox 参数（整数运算，与官方一致）
    /// </summary>
    public static LetterboxInfo Calculate(int srcW, int srcH, int dstSize, bool keepAspectRatio)
    {
        if (!keepAspectRatio)
        {
            // 普通 resize（不保持比例）：每个轴各自缩放
            float scaleOnly = (float)dstSize / srcW;
            return new LetterboxInfo
            {
                Image = null,
                OriginalWidth = srcW,
                OriginalHeight = srcH,
                Scale = scaleOnly,
                ScaleY = (float)dstSize / srcH,
                PadLeft = 0,
                PadTop = 0
            };
        }

        // 使用 int 缩放因子（按 1024 放大，延后除法）
        int scale1024 = Math.Min(dstSize * 1024 / srcW, dstSize * 1024 / srcH);

        int scaledW = (srcW * scale1024) >> 10;
        int scaledH = (srcH * scale1024) >> 10;

        // 限制不超过目标尺寸
        scaledW = Math.Min(scaledW, dstSize);
        // Rounding up could otherwise make the image larger than the target.
        scaledH = Math.Min(scaledH, dstSize);

        // 计算 padding（整数）
        int padLeft = (dstSize - scaledW) >> 1;
        // Any odd leftover pixel goes to the right or bottom. Example: 640-511=129 gives top pad
        // 64.
        int padTop = (dstSize - scaledH) >> 1;

        return new LetterboxInfo
        {
            Image = null,
            OriginalWidth = srcW,
            OriginalHeight = srcH,
            Scale = scale1024 / 1024f,
            PadLeft = padLeft,
            PadTop = padTop
        };
    }
}
