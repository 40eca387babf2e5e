/*
 * Read-only struct that bundles source and destination image sizes with a LetterboxInfo. Its
 * constructor only stores the five arguments.
 */
namespace Torbelio.Baselib.Model.Inspect;

//模型推理
public readonly struct KernelContext
{
    public readonly int SrcWidth;
    public readonly int SrcHeight;
    public readonly int DstWidth;
    public readonly int DstHeight;
    public readonly LetterboxInfo Letterbox;

    public KernelContext(
        int srcWidth, int srcHeight,
        int dstWidth, int dstHeight,
        LetterboxInfo letterbox)
    {
        SrcWidth = srcWidth;
        SrcHeight = srcHeight;
        DstWidth = dstWidth;
        DstHeight = dstHeight;
        Letterbox = letterbox;
    }
}
