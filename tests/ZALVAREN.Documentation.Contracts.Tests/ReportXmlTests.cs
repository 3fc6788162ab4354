/*
 * Round-trips Navigation reports through one shared XmlSerializer, wrapped by Write and Read. The
 * raw XML is inspected with LINQ to XML for which attributes and elements were written, and the
 * object read back is compared with what was set. Other tests pin the values that left-out
 * attributes read as, the keyword string built from DocumentData, and which unset values are not
 * written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;

namespace ZALVAREN.Documentation.Contracts.Tests
{
	public class ReportXmlTests
	{
		/// <summary>
		/// Building an XmlSerializer generates serialization code for the type, so one static
		/// instance is reused by every test.
		/// </summary>
		private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Navigation));

		private static string Write(Navigation navigation)
		{
			var writer = new StringWriter();
			Serializer.Serialize(writer, navigation);
			return writer.ToString();
		}

		private static Navigation Read(string xml) => (Navigation)Serializer.Deserialize(new StringReader(xml));

		[Fact]
		public void WritesReportAndReadsItBack()
		{
			var table = new ElementResult("Table", "Points", "")
			{
				ArrayElements = new List<ArrayColumn> { new ArrayColumn("X", "Height") { Width = 30, Rows = { new ElementResult("X1", "", "1.5") } } },
			};
			var signature = new ElementResult("Sign", "Checked", "") { SignatureLine = new List<SignatureLinePart> { new SignatureLinePart("Name", "Name") { Width = 40 } } };
			var child = new NavPage { Name = "Child", Items = { new ElementResult("Level", "Level", "2.5") { Unit = "m", Visible = false, SpacingBefore = 1.5 } } };
			var navigation = new Navigation
			{
				DocumentData = new DocumentData { DeviceTag = "LT-1" },
				PageWidth = 210,
				Items = { new NavPage { Name = "Main", TabPosPercent = 25, AddPageBreak = true, ChildNavPages = { child }, Items = { table, signature } } },
				Pictures = { new Picture { Name = "Logo", PictureAsBytes = "0aff", ScalingFactor = 0.5 } },
			};

			string xml = Write(navigation);
			var document = XDocument.Parse(xml);
			// Descendants yields elements in document order, and the outer page opens before its
			// child page, so First is Main.
			var main = document.Descendants("NavPage").First();
			Assert.Equal("25", (string)main.Attribute("TabPosPercent"));
			Assert.Equal("true", (string)main.Attribute("AddPageBreak"));
			Assert.Null(main.Attribute("Underlined"));
			// The signature result has an empty value, and no Value attribute is written for it.
			Assert.Null(document.Descendants("ElementResult").First(e => (string)e.Attribute("Name") == "Sign").Attribute("Value"));

			var read = Read(xml);
			Assert.Equal("LT-1", read.DocumentData.DeviceTag);
			Assert.Equal(210, read.PageWidth);
			var readMain = Assert.Single(read.Items);
			var level = Assert.Single(Assert.Single(readMain.ChildNavPages).Items);
			Assert.Equal(("2.5", "m", false, 1.5), (level.Value, level.Unit, level.Visible, level.SpacingBefore));
			// Items keep their written order: index 0 is the table and index 1 is the signature.
			var column = Assert.Single(readMain.Items[0].ArrayElements);
			Assert.Equal((30, "1.5"), (column.Width, Assert.Single(column.Rows).Value));
			Assert.Equal(40, Assert.Single(readMain.Items[1].SignatureLine).Width);
			// Picture text is kept as given; nothing is decoded on read.
			Assert.Equal(("0aff", 0.5), (read.Pictures[0].PictureAsBytes, read.Pictures[0].ScalingFactor));
		}

		[Fact]
		public void ReadsLeftOutAttributesAsDefaults()
		{
			var read = Read("<Navigation><Items><NavPage><Items><ElementResult /></Items></NavPage></Items>"
				+ "<Pictures><Picture><PictureAsBytes>00</PictureAsBytes></Picture></Pictures></Navigation>");

			var page = Assert.Single(read.Items);
			// A missing TabPosPercent reads as -1 and a missing SpacingBefore reads as NaN, so
			// both differ from a set zero.
			Assert.Equal(-1, page.TabPosPercent);
			var result = Assert.Single(page.Items);
			Assert.True(result.Visible);
			Assert.True(double.IsNaN(result.SpacingBefore));
			// Missing text attributes read as empty strings rather than null, but a missing
			// DocumentData stays null.
			Assert.All(new[] { result.Name, result.Text, result.Value, result.Message, result.Unit, result.Picture }, text => Assert.Equal(string.Empty, text));
			Assert.Equal(("hex", 1.0), (read.Pictures[0].Encoding, read.Pictures[0].ScalingFactor));
			Assert.Null(read.DocumentData);
		}

		[Fact]
		public void PdfInfoKeywordsJoinsDeviceValues()
		{
			var data = new DocumentData
			{
				DocumentationType = "Full",
				SerialNumberAscii = "SN1",
				SerialNumber = "0x31",
				DeviceTag = "LT-1",
				DtmId = "7",
				BackupDateValue = new DateTime(2026, 3, 4, 5, 6, 7),
			};

			// Each field is written as Label:value, separated by single spaces. The unset
			// DeviceName keeps its label with nothing after it, and the backup date is zero-padded
			// as year-month-day followed by hours, minutes and seconds.
			Assert.Equal("Type:Full SnrAscii:SN1 Snr:0x31 Tag:LT-1 DtmId:7 DeviceName: TimeStamp:2026-03-04 05:06:07", data.PdfInfoKeywords);
		}

		[Fact]
		public void SpecifiedMembersLeaveOutUnsetValues()
		{
			// The column and the signature part get no width, and the column gets no rows, so none
			// of these may be written; SymbolColorArgb is set here yet must not appear in the XML.
			var shown = new ElementResult("Shown", "", "") { SymbolColorArgb = 0x112233, ArrayElements = new List<ArrayColumn> { new ArrayColumn("C", "") } };
			var hidden = new ElementResult("Hidden", "", "") { Visible = false, SignatureLine = new List<SignatureLinePart> { new SignatureLinePart("S", "") } };
			var navigation = new Navigation { Items = { new NavPage { TabPosPercent = 0, Items = { shown, hidden } } } };

			var root = XDocument.Parse(Write(navigation)).Root;

			Assert.Null(root.Element("DocumentData"));
			Assert.Null(root.Element("Pictures"));
			var page = root.Descendants("NavPage").Single();
			// A TabPosPercent of 0 is left out, as are an empty ChildNavPages list and the default
			// Visible of true.
			Assert.Null(page.Attribute("TabPosPercent"));
			Assert.Null(page.Element("ChildNavPages"));
			var results = page.Element("Items").Elements("ElementResult").ToList();
			Assert.Null(results[0].Attribute("Visible"));
			Assert.Equal("false", (string)results[1].Attribute("Visible"));
			Assert.DoesNotContain("SymbolColorArgb", root.ToString());
			var column = results[0].Descendants("ArrayColumn").Single();
			Assert.Null(column.Attribute("Width"));
			Assert.Null(column.Element("Rows"));
			Assert.Null(results[1].Descendants("SignatureLinePart").Single().Attribute("Width"));
			Assert.Null(results[1].Element("ArrayElements"));
		}
	}
}
