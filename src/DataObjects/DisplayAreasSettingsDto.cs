/*
 * Equality is loose only for the floating-point members. Range, thresholds and minimum angle match
 * when their IEEE bit patterns are at most one step apart, through HasMinimalDifference. Every
 * other member must match exactly. The == and != operators handle nulls and then defer to
 * Equals(DisplayAreasSettingsDto). GetHashCode combines every member but range and thresholds with XOR.
 */
using System;

// Ignore Spelling: dto

namespace ZALVAREN.Documentation.Contracts.DataObjects
{
	public sealed class DisplayAreasSettingsDto : IEquatable<DisplayAreasSettingsDto>
	{
		public double RangeMin
		{
			get; set;
		}
		public double RangeMax
		{
			get; set;
		}
		public string Unit
		{
			get; set;
		}
		public int? Decimals
		{
			get; set;
		}
		/// <summary>
		/// Defaults to 1. Nothing here limits it to the five ranges, and Equals still compares all
		/// four thresholds and all five range colors whatever this count is.
		/// </summary>
		public int NumberOfRanges
		{
			get; set;
		} = 1;

		public PercentScaleMode PercentScale
		{
			get; set;
		}

		public double Threshold1
		{
			get; set;
		}

		public double Threshold2
		{
			get; set;
		}

		public double Threshold3
		{
			get; set;
		}

		public double Threshold4
		{
			get; set;
		}

		public bool Range1UseColor
		{
			get; set;
		}

		public byte Range1Color_R
		{
			get; set;
		}

		public byte Range1Color_G
		{
			get; set;
		}

		public byte Range1Color_B
		{
			get; set;
		}

		public bool Range2UseColor
		{
			get; set;
		}

		public byte Range2Color_R
		{
			get; set;
		}

		public byte Range2Color_G
		{
			get; set;
		}

		public byte Range2Color_B
		{
			get; set;
		}

		public bool Range3UseColor
		{
			get; set;
		}

		public byte Range3Color_R
		{
			get; set;
		}

		public byte Range3Color_G
		{
			get; set;
		}

		public byte Range3Color_B
		{
			get; set;
		}

		public bool Range4UseColor
		{
			get; set;
		}

		public byte Range4Color_R
		{
			get; set;
		}

		public byte Range4Color_G
		{
			get; set;
		}

		public byte Range4Color_B
		{
			get; set;
		}

		public bool Range5UseColor
		{
			get; set;
		}

		public byte Range5Color_R
		{
			get; set;
		}

		public byte Range5Color_G
		{
			get; set;
		}

		public byte Range5Color_B
		{
			get; set;
		}

		public string AeraBackgroundColor
		{
			get; set;
		}

		public string RangesOutlineColor
		{
			get; set;
		}

		public string LabelsColor
		{
			get; set;
		}

		public string ErrorRangeColor
		{
			get; set;
		}

		public string ErrorMessageColor
		{
			get; set;
		}
		/// <summary>
		/// Defaults to 5. Equals widens this float to double before comparing, and adjacent floats
		/// near 5 lie 2^29 double steps apart (2^-21 versus 2^-50). The one-step tolerance
		/// therefore acts as an exact match for this member.
		/// </summary>
		public float MinDrawAngle_deg
		{
			get; set;
		} = 5;


		#region IEquatable

		/// <summary>
		/// Returns false for null. Doubles go through the bit-step test. Strings use ordinal ==, so
		/// differing case never matches. Decimals matches null only to null.
		/// </summary>
		public bool Equals(DisplayAreasSettingsDto other)
		{
			if (other == null)
				return false;

			return HasMinimalDifference(RangeMin, other.RangeMin, 1)
				&& HasMinimalDifference(RangeMax, other.RangeMax, 1)
				&& Unit == other.Unit
				&& Decimals == other.Decimals
				&& NumberOfRanges == other.NumberOfRanges
				&& PercentScale == other.PercentScale
				&& HasMinimalDifference(Threshold1, other.Threshold1, 1)
				&& HasMinimalDifference(Threshold2, other.Threshold2, 1)
				&& HasMinimalDifference(Threshold3, other.Threshold3, 1)
				&& HasMinimalDifference(Threshold4, other.Threshold4, 1)

				&& Range1UseColor == other.Range1UseColor
				&& Range1Color_R == other.Range1Color_R
				&& Range1Color_G == other.Range1Color_G
				&& Range1Color_B == other.Range1Color_B

				&& Range2UseColor == other.Range2UseColor
				&& Range2Color_R == other.Range2Color_R
				&& Range2Color_G == other.Range2Color_G
				&& Range2Color_B == other.Range2Color_B

				&& Range3UseColor == other.Range3UseColor
				&& Range3Color_R == other.Range3Color_R
				&& Range3Color_G == other.Range3Color_G
				&& Range3Color_B == other.Range3Color_B

				&& Range4UseColor == other.Range4UseColor
				&& Range4Color_R == other.Range4Color_R
				&& Range4Color_G == other.Range4Color_G
				&& Range4Color_B == other.Range4Color_B

				&& Range5UseColor == other.Range5UseColor
				&& Range5Color_R == other.Range5Color_R
				&& Range5Color_G == other.Range5Color_G
				&& Range5Color_B == other.Range5Color_B

				&& AeraBackgroundColor == other.AeraBackgroundColor
				&& RangesOutlineColor == other.RangesOutlineColor
				&& LabelsColor == other.LabelsColor
				&& ErrorRangeColor == other.ErrorRangeColor
				&& ErrorMessageColor == other.ErrorMessageColor
				&& HasMinimalDifference(MinDrawAngle_deg, other.MinDrawAngle_deg, 1)
				;
		}

		/// <summary>
		/// A null or an object of any other type becomes null through the as cast, so the result is
		/// false.
		/// </summary>
		public override bool Equals(object obj) => Equals(obj as DisplayAreasSettingsDto);
		/// <summary>
		/// XOR of each member's hash but range and thresholds, which Equals lets differ by one step.
		/// Null strings contribute 0, and a null Decimals contributes 0 as well.
		/// </summary>
		public override int GetHashCode() => (Unit?.GetHashCode() ?? 0)
				^ Decimals.GetHashCode()
				^ NumberOfRanges.GetHashCode()
				^ PercentScale.GetHashCode()
				^ Range1UseColor.GetHashCode()
				^ Range1Color_R.GetHashCode()
				^ Range1Color_G.GetHashCode()
				^ Range1Color_B.GetHashCode()
				^ Range2UseColor.GetHashCode()
				^ Range2Color_R.GetHashCode()
				^ Range2Color_G.GetHashCode()
				^ Range2Color_B.GetHashCode()
				^ Range3UseColor.GetHashCode()
				^ Range3Color_R.GetHashCode()
				^ Range3Color_G.GetHashCode()
				^ Range3Color_B.GetHashCode()
				^ Range4UseColor.GetHashCode()
				^ Range4Color_R.GetHashCode()
				^ Range4Color_G.GetHashCode()
				^ Range4Color_B.GetHashCode()
				^ Range5UseColor.GetHashCode()
				^ Range5Color_R.GetHashCode()
				^ Range5Color_G.GetHashCode()
				^ Range5Color_B.GetHashCode()
				^ (AeraBackgroundColor?.GetHashCode() ?? 0)
				^ (RangesOutlineColor?.GetHashCode() ?? 0)
				^ (LabelsColor?.GetHashCode() ?? 0)
				^ (ErrorRangeColor?.GetHashCode() ?? 0)
				^ (ErrorMessageColor?.GetHashCode() ?? 0)
				^ MinDrawAngle_deg.GetHashCode()
			;

		/// <summary>
		/// Checking dto1 for null first keeps the call to Equals off a null receiver. Two nulls are
		/// equal, and null against an instance is unequal.
		/// </summary>
		public static bool operator ==(DisplayAreasSettingsDto dto1, DisplayAreasSettingsDto dto2)
		{
			if (dto1 is null)
				return (dto2 is null);

			return dto1.Equals(dto2);
		}

		/// <summary>
		/// The exact negation of ==, with the same null handling.
		/// </summary>
		public static bool operator !=(DisplayAreasSettingsDto dto1, DisplayAreasSettingsDto dto2)
		{
			if (dto1 is null)
				return !(dto2 is null);

			return !dto1.Equals(dto2);
		}

		#endregion IEquatable

		/// <summary>
		/// Counts how many representable doubles separate two values. Doubles of the same sign
		/// order their bit patterns as long integers in the same order as their magnitudes. For
		/// example, 1.0 and the next double up, 1.0000000000000002, differ by 1 and so pass with
		/// the default tolerance.
		/// </summary>
		private static bool HasMinimalDifference(double value1, double value2, int allowableDifference = 1)
		{
			long dblAsLong1 = BitConverter.DoubleToInt64Bits(value1);
			long dblAsLong2 = BitConverter.DoubleToInt64Bits(value2);

			// if signs are different, the values could only be 'equal' if they are 0
			// ..examples: 1) value1 = 0.1 and value2 = -0.1   2) value1 = 0.0 and value2 = -0.0
			if ((dblAsLong1 >> 63) != (dblAsLong2 >> 63))
			{
				if (value1 == value2)
					return true;
				else
					return false;
			}

			// signs are the same
			return Math.Abs(dblAsLong1 - dblAsLong2) <= allowableDifference;
		}
	}
}
