/*
 * Checks the value equality of DisplayAreasSettingsDto. Equals, == and != must agree, and equal
 * objects must share a hash code. Changing one color component breaks equality, and doubles match
 * only within one representable step. Null on either side of an operator, or an object of another
 * type, gives a result instead of an exception.
 */
using Xunit;
using ZALVAREN.Documentation.Contracts.DataObjects;

namespace ZALVAREN.Documentation.Contracts.Tests
{
	public class DisplayAreasSettingsDtoTests
	{
		/// <summary>
		/// Each call builds a new object with the same values, so the tests compare distinct
		/// instances rather than one reference.
		/// </summary>
		private static DisplayAreasSettingsDto Settings() => new DisplayAreasSettingsDto
		{
			RangeMin = 0,
			RangeMax = 10,
			Unit = "m",
			Decimals = 2,
			NumberOfRanges = 2,
			PercentScale = PercentScaleMode.StandardRange,
			Threshold1 = 4.5,
			Range2UseColor = true,
			Range2Color_G = 200,
			LabelsColor = "Black",
		};

		[Fact]
		public void ComparesSettings()
		{
			var settings = Settings();
			var same = Settings();
			var other = Settings();
			other.Range2Color_G = 201;

			Assert.True(settings.Equals(same));
			Assert.True(settings == same);
			Assert.False(settings != same);
			Assert.Equal(settings.GetHashCode(), same.GetHashCode());
			Assert.False(settings.Equals(other));
			Assert.False(settings == other);
			Assert.True(settings != other);
		}

		[Theory]
		[InlineData(1.0, 1.0000000000000002, true)]
		[InlineData(1.0, 1.0000000000000004, false)]
		[InlineData(0.0, -0.0, true)]
		[InlineData(0.1, -0.1, false)]
		public void DoublesMatchWithinOneStep(double value1, double value2, bool expected)
		{
			var settings = Settings();
			var other = Settings();
			settings.Threshold3 = value1;
			other.Threshold3 = value2;

			Assert.Equal(expected, settings == other);
			// The hash code is checked only for equal pairs, because unequal objects may still
			// share a hash.
			if (expected)
				Assert.Equal(settings.GetHashCode(), other.GetHashCode());
		}

		[Fact]
		public void NullsAndOtherTypesAreHandled()
		{
			DisplayAreasSettingsDto none = null;
			var settings = Settings();

			Assert.True(none == null);
			Assert.False(none != null);
			Assert.False(none == settings);
			Assert.True(none != settings);
			Assert.False(settings == none);
			Assert.True(settings != none);
			Assert.False(settings.Equals((object)"settings"));
		}
	}
}
