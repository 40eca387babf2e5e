/*
 * Holds tray template parameters for display, keeping the diameter, X pitch and Y pitch in both
 * pixels and millimetres. Each getter returns its own stored value when that value is positive and
 * otherwise converts the other unit with UnitPixelSize, read as millimetres per pixel. Setting
 * either unit is therefore enough once UnitPixelSize is known. Offsets come from TrayUtils using
 * the layout, the movement pattern and the millimetre pitch, and Check tests that the values fall
 * in fixed ranges.
 */
using System;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Utils;

namespace Torbelio.Baselib.Model.TrayInfo
{
    /// <summary>
    /// 料盘模板的参数信息
    /// 仅用于参数显示管理，不用于持久化
    /// </summary>
    public class TemplateInfo
    {
        public  string Model;
        /// <summary>
        /// In these backing fields, zero or a negative value means not set, so the matching getter
        /// falls back to converting the other unit.
        /// </summary>
        private double _diameterMm;
        private double _diameterPixel;

        private double _pitchXMm;
        private double _pitchXPixel;
        private double _pitchYMm;
        private double _pitchYPixel;

        public TemplateInfo()
        {
        }

        /// <summary>
        /// Stores only the pixel values and the scale; the millimetre getters derive their values
        /// from these.
        /// </summary>
        public TemplateInfo(int rows, int columns,double diameterPixel, double pitchXPixel, double pitchYPixel, double unitPixelSize)
            : this()
        {
            Rows = rows;
            Columns = columns;
            DiameterPixel = diameterPixel;
            PitchXPixel = pitchXPixel;
            PitchYPixel = pitchYPixel;
            UnitPixelSize = unitPixelSize;
        }

        public String Name
        {
            get
            {
                // Prefixes the model with "T", so Model "A12" gives "TA12"; a null or empty Model
                // gives null rather than an empty string.
                if (!string.IsNullOrEmpty(Model)) return "T" + Model;
                return null;
            }
        }

        public int Rows { get; set; }
        public int Columns { get; set; }

        /// <summary>
        /// A positive stored pixel value is returned as is; otherwise millimetres are divided by
        /// UnitPixelSize, so 4 mm at 0.5 gives 8 pixels, and the result is 0 when UnitPixelSize is
        /// not positive.
        /// </summary>
        public double DiameterPixel
        {
            get
            {
                if (_diameterPixel > 0) return _diameterPixel;
                return UnitPixelSize > 0 ? _diameterMm / UnitPixelSize : 0;
            }
            set => _diameterPixel = value;
        }

        /// <summary>
        /// Example: with DiameterPixel 8 and UnitPixelSize 0.5, an unset DiameterMm reads as 4;
        /// with UnitPixelSize 0 it reads as 0.
        /// </summary>
        public double DiameterMm
        {
            get
            {
                if (_diameterMm > 0) return _diameterMm;
                return UnitPixelSize > 0 ? _diameterPixel * UnitPixelSize : 0;
            }
            set => _diameterMm = value;
        }

        /// <summary>
        /// Uses the same fallback as DiameterPixel, applied to the X pitch fields.
        /// </summary>
        public double PitchXPixel
        {
            get
            {
                if (_pitchXPixel > 0) return _pitchXPixel;
                return UnitPixelSize > 0 ? _pitchXMm / UnitPixelSize : 0;
            }
            set => _pitchXPixel = value;
        }

        public double PitchYPixel
        {
            get
            {
                if (_pitchYPixel > 0) return _pitchYPixel;
                return UnitPixelSize > 0 ? _pitchYMm / UnitPixelSize : 0;
            }
            set => _pitchYPixel = value;
        }

        public double PitchXMm
        {
            get
            {
                if (_pitchXMm > 0) return _pitchXMm;
                return UnitPixelSize > 0 ? _pitchXPixel * UnitPixelSize : 0;
            }
            set => _pitchXMm = value;
        }

        public double PitchYMm
        {
            get
            {
                if (_pitchYMm > 0) return _pitchYMm;
                return UnitPixelSize > 0 ? _pitchYPixel * UnitPixelSize : 0;
            }
            set => _pitchYMm = value;
        }

        /// <summary>
        /// Millimetres per pixel; every unit fallback above depends on it and returns 0 when it is
        /// zero or negative.
        /// </summary>
        public double UnitPixelSize { get; set; }

        /// <summary>
        /// 料盘外部高度
        /// </summary>
        public double OuterHeight { get; set; }

        /// <summary>
        /// 料盘外部宽度
        /// </summary>
        public double OuterWidth { get; set; }

        /// <summary>
        /// 料盘外部厚度
        /// </summary>
        public double OuterThickness { get; set; }

        /// <summary>
        /// 起始左上角在治具上的位置，编辑中可修改
        /// </summary>
        public double OriginXOnPlatform { get; set; }

        /// <summary>
        /// 起始左上角在治具上的位置，编辑中可修改
        /// </summary>
        public double OriginYOnPlatform { get; set; }

        public TrayLayoutType LayoutType { get; set; }

        public MovementPattern MovementPattern { get; set; }

        public int SlotCount { get; set; }

        /// <summary>
        /// X 轴起终点偏移量（左偏移量 + 右偏移量，单位：毫米）
        /// </summary>
        public double OffsetX
        {
            get
            {
                if (LayoutType == null || MovementPattern == null) return 0;
                // Passes PitchXMm, which is 0 when only the pixel pitch is set and UnitPixelSize
                // is not positive.
                return TrayUtils.CalculateOffsetX(LayoutType, MovementPattern, PitchXMm);
            }
        }

        /// <summary>
        /// Y 轴起终点偏移量（上偏移量 + 下偏移量，单位：毫米）
        /// </summary>
        public double OffsetY
        {
            get
            {
                if (LayoutType == null || MovementPattern == null) return 0;
                return TrayUtils.CalculateOffsetY(LayoutType, MovementPattern, PitchYMm);
            }
        }

        /// <summary>
        /// Returns true only when every group of conditions holds: pitches, diameter, rows and
        /// columns must all be in range.
        /// </summary>
        public bool Check()
        {
            // All bounds are exclusive: rows and columns must be 3 to 19, and the millimetre
            // lengths must lie strictly between 0 and 20. The lengths are read through the
            // getters, so pixel-only values count once UnitPixelSize is set.
            return PitchXMm > 0 && PitchXMm < 20 &&
                   PitchYMm > 0 && PitchYMm < 20 &&
                   DiameterMm > 0 && DiameterMm < 20 &&
                   Rows > 2 && Rows < 20 &&
                   Columns > 2 && Columns < 20;
        }

        public TemplateInfo Clone()
        {
            // Reads through the getters, so the copy stores both units explicitly; an original
            // holding only DiameterPixel 8 at UnitPixelSize 0.5 yields a clone that also stores
            // DiameterMm 4.
            return new TemplateInfo
                   {
                       Model = Model,
                       Rows = Rows,
                       Columns = Columns,
                       SlotCount = SlotCount,
                       UnitPixelSize = UnitPixelSize,
                       DiameterPixel = DiameterPixel,
                       DiameterMm = DiameterMm,
                       PitchXPixel = PitchXPixel,
                       PitchXMm = PitchXMm,
                       PitchYPixel = PitchYPixel,
                       PitchYMm = PitchYMm,
                       OuterHeight = OuterHeight,
                       OuterWidth = OuterWidth,
                       OuterThickness = OuterThickness,
                       OriginXOnPlatform = OriginXOnPlatform,
                       OriginYOnPlatform = OriginYOnPlatform,
                       LayoutType = LayoutType,
                       MovementPattern = MovementPattern
                   };
        }
    }
}
