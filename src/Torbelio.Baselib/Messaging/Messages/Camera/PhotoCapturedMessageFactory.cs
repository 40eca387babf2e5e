/*
 * Builds the captured-photo message subclass that matches a capture purpose, so callers get a
 * PhotoCapturedMessageBase whose concrete type follows from that purpose.
 */
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Messages.Inspect;
using Torbelio.Baselib.Messaging.Messages.Optics;

namespace Torbelio.Baselib.Messaging.Messages.Camera;

public static class PhotoCapturedMessageFactory
{
    /// <summary>
    /// Four purposes are mapped. The lambdas are static and capture nothing, and the table is built
    /// once for the process.
    /// </summary>
    private static readonly Dictionary<CapturePurpose, Func<int, byte[], PhotoCapturedMessageBase>> MessageCreators =
        new()
        {
            {
                CapturePurpose.TemplateExtract,
                static (cameraId, image) => new TemplateExtractPhotoGrabbedMessage(cameraId, image)
            },
            {
                CapturePurpose.OpticalDetect,
                static (cameraId, image) => new OpticalDetectPhotoGrabbedMessage(cameraId, image)
            },
            {
                CapturePurpose.TrayBrowse,
                static (cameraId, image) => new TrayBrowsePhotoGrabbedMessage(cameraId, image)
            },
            {
                CapturePurpose.Inspection,
                static (cameraId, image) => new InspectionTakePhotoGrabbedMessage(cameraId, image)
            }
        };

    public static PhotoCapturedMessageBase Create(CapturePurpose purpose, int cameraId, byte[] image)
    {
        // A purpose with no entry throws NotSupportedException naming its Code rather than
        // returning null.
        if (MessageCreators.TryGetValue(purpose, out var creator)) return creator(cameraId, image);
        throw new NotSupportedException($"Unsupported CapturePurpose: {purpose.Code}");
    }
}
