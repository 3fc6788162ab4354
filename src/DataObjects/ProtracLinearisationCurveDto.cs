/*
 * Describes a chart with fixed X and Y ranges, a regression curve and a separate set of
 * linearisation points, plus status and type text; the picture defaults to 1024 by 768.
 */
namespace ZALVAREN.Documentation.Contracts.DataObjects
{
    public sealed class ProtracLinearisationCurveDto
    {
        public double XMin { get; set; }

        public double XMax { get; set; }

        public string XAxisText { get; set; }

        public double YMin { get; set; }

        public double YMax { get; set; }

        public string YAxisText { get; set; }

        /// <summary>
        /// Each curve and point set is a pair of X and Y arrays matched by index.
        /// </summary>
        public double[] RegressionCurveXValues { get; set; }

        public double[] RegressionCurveYValues { get; set; }

        public double[] LinearizationPointsXValues { get; set; }

        public double[] LinearizationPointsYValues { get; set; }

        public string CorrelationStatusText { get; set; }

        public string RegressionType { get; set; }

        public int PictureWidth { get; set; } = 1024;

        public int PictureHeight { get; set; } = 768;
    }
}
