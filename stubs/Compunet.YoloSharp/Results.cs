// Stand-in for Compunet.YoloSharp (not served by any registry here): the detection result types
// that Torbelio.Baselib uses. No predictor: nothing in the library runs one.
using System.Collections;
using Compunet.YoloSharp.Metadata;
using SixLabors.ImageSharp;

namespace Compunet.YoloSharp.Metadata
{
    /// <summary>A class of the model: its id and name. Equal when both are equal; prints as its name.</summary>
    public record YoloName(int Id, string Name)
    {
        public override string ToString() => Name;
    }
}

namespace Compunet.YoloSharp.Data
{
    /// <summary>One detected object: its class, confidence and bounding box in image pixels.</summary>
    public class Detection
    {
        public YoloName Name { get; init; } = new(0, string.Empty);
        public float Confidence { get; init; }
        public Rectangle Bounds { get; init; }

        public override string ToString() => $"{Name} ({Confidence:P1}) {Bounds}";
    }

    /// <summary>Time spent in each stage of a prediction.</summary>
    public readonly struct SpeedResult(TimeSpan preprocess, TimeSpan inference, TimeSpan postprocess)
    {
        public TimeSpan Preprocess { get; } = preprocess;
        public TimeSpan Inference { get; } = inference;
        public TimeSpan Postprocess { get; } = postprocess;
    }

    /// <summary>The detections of one image, with the image's size and the prediction's speed.</summary>
    public class YoloResult<T>(T[] items) : IEnumerable<T>
    {
        public Size ImageSize { get; init; }
        public SpeedResult Speed { get; init; }
        public int Count => items.Length;
        public T this[int index] => items[index];

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
