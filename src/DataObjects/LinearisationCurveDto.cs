/*
 * Describes a linearisation chart as two value arrays with axis titles plus drawing options; by
 * default the picture is 1024 by 768 with font size 24 and point size 3.
 */
namespace ZALVAREN.Documentation.Contracts.DataObjects
{
    public sealed class LinearisationCurveDto
    {
        public string XAxisText { get; set; }

        public double[] XAxisValues { get; set; }

        public string YAxisText { get; set; }

        public double[] YAxisValues { get; set; }

        public bool ShowPoints { get; set; }

        /// <summary>
        /// NaN defaults mark the adjustment limits and per-axis tick spacings as not set, which
        /// double.IsNaN tells apart from a real 0.
        /// </summary>
        public double MinAdjustment { get; set; } = double.NaN;

        public double MaxAdjustment { get; set; } = double.NaN;

        public double TicksSpacing { get; set; } = 10.0;

        public double XTicksSpacing { get; set; } = double.NaN;

        public double YTicksSpacing { get; set; } = double.NaN;

        public float PointsSize { get; set; } = 3f;

        public float FontSize { get; set; } = 24f;

        public int PictureWidth { get; set; } = 1024;

        public int PictureHeight { get; set; } = 768;
    }
}
