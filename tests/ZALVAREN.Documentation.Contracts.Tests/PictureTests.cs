/*
 * Checks how GetPicture turns PictureAsBytes into bytes: as base64 when Encoding says so, and as
 * hex otherwise, including when Encoding is unset or names an image format.
 */
using System;
using Xunit;

namespace ZALVAREN.Documentation.Contracts.Tests
{
	public class PictureTests
	{
		private static byte[] Decode(string encoding, string text) =>
			new Picture { Encoding = encoding, PictureAsBytes = text }.GetPicture().ToArray();

		[Fact]
		public void DecodesBase64AndHex()
		{
			Assert.Equal(new byte[] { 0x89, 0x50, 0xFF }, Decode("base64", "iVD/"));
			Assert.Equal(new byte[] { 0x89, 0x50, 0xFF }, new Picture { PictureAsBytes = "8950fF" }.GetPicture().ToArray());
		}

		[Theory]
		[InlineData("hex", "4GFF", new byte[] { 0x00, 0xFF })]
		[InlineData("hex", "ABC", new byte[] { 0xAB })]
		[InlineData("png", "0A0B", new byte[] { 0x0A, 0x0B })]
		public void HexDecodingIsLenient(string encoding, string text, byte[] expected)
		{
			Assert.Equal(expected, Decode(encoding, text));
		}

		[Theory]
		[InlineData("hex")]
		[InlineData("base64")]
		public void NullPictureAsBytesThrows(string encoding)
		{
			Assert.ThrowsAny<Exception>(() => Decode(encoding, null));
		}
	}
}
