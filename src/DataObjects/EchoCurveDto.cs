/*
 * Carries everything needed to draw an echo curve chart as plain settable data with no logic:
 * status and text for up to two measured distances with their percent values, the axis ranges and
 * units, and three optional arrays of curves, vertical lines and shaded areas. Each nested type
 * describes one drawn item placed on the distance axis, with its colors held as strings. The
 * arrays stay null until assigned.
 */
namespace ZALVAREN.Documentation.Contracts.DataObjects
{
	public sealed class EchoCurveDto
	{
		public enum Status
		{
			Ok,
			Invalid,
			OverLengh,
			InvalidOverLengh,
			Hidden
		}

		/// <summary>
		/// Both distance statuses start as Hidden, so a distance that is never set is not reported
		/// as Ok.
		/// </summary>
		public Status DistanceStatus { get; set; } = Status.Hidden;

		public Status Distance2Status { get; set; } = Status.Hidden;

		public string TimeStamp { get; set; }

		public string DistanceText { get; set; }

		public double DistanceValue { get; set; }
		
		public string DistanceFormat { get; set; }
		
		public bool DistancePercentVisible { get; set; }
		
		public string DistancePercentText { get; set; }

		public double DistancePercentValue { get; set; }

		/// <summary>
		/// Second distance
		/// </summary>
		public string Distance2Text { get; set; }

		public double Distance2Value { get; set; }

		public bool DistancePercent2Visible { get; set; }
		
		public double Distance2PercentValue { get; set; }

		public double DistanceAdjust0Percent { get; set; }

		public double DistanceAdjust100Percent { get; set; }

		public string DistanceUnit { get; set; }

		public double MinDistance { get; set; }

		public double MaxDistance { get; set; }

		public string ValueUnit { get; set; }

		public double MinValue { get; set; }

		public double MaxValue { get; set; }

		public EchoCurve[] EchoCurves { get; set; }

		public Line[] Lines { get; set; }

		public Area[] Areas { get; set; }

		public sealed class EchoCurve
		{
			public string CurveText { get; set; }

			/// <summary>
			/// Distances and Values are paired by index into points; nothing here checks that their
			/// lengths match.
			/// </summary>
			public double[] Distances { get; set; }

			public double[] Values { get; set; }

			public int[] MarkedAreaIndex { get; set; }

			public string CurveColor { get; set; }

			public bool SecondAxie { get; set; }
		}

		public sealed class Line
		{
			public string LineText { get; set; }

			public double Distance { get; set; }

			public bool DashedLine { get; set; }

			public string LineColor { get; set; }
		}

		public sealed class Area
		{
			public string LineText { get; set; }

			public double DistanceStart { get; set; }

			public double DistanceEnd { get; set; }

			public string BackgroundColor { get; set; }

			public string FrameColor { get; set; }
		}
	}
}
