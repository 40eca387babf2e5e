/*
 * Maps a TransportLayerType to a Hik uint by switching on its string Code; each known code gives a
 * distinct power of two.
 */
using Torbelio.Baselib.Enums.Optics;
using System;

namespace Torbelio.Baselib.Extensions.Hik;

public static class TransportLayerTypeExtensions
{
    public static uint ToHik(this TransportLayerType layerType)
    {
        // The match is on exact Code text, and any other code throws ArgumentOutOfRangeException.
        return layerType.Code switch
        {
            "GigE" => 1u,
            "IEEE1394" => 2u,
            "USB3V" => 4u,
            "CameraLink" => 8u,
            "CXP" => 256u,
            "XOF" => 512u,
            _ => throw new ArgumentOutOfRangeException(nameof(layerType), $"未知传输层类型: {layerType.Code}")
        };
    }
}
