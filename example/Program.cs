/*
 * Fills one NavPage with a value that has a unit, a two-column table and a signature line, and
 * adds a picture. It then prints the XML that one XmlSerializer writes, parses that same text
 * back, and shows two values derived from the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ZALVAREN.Documentation.Contracts;

// Builds a small report, writes it as XML to standard output and reads it back.
var report = new Navigation
{
	DocumentData = new DocumentData { DeviceTag = "LT-101", DeviceName = "Level sensor", SerialNumber = "A1B2C3", BackupDateValue = new DateTime(2026, 12, 18, 9, 30, 0) },
};
var level = new ElementResult("Level", "Level", "2.35") { Unit = "m" };
// A table keeps its value empty and holds its data in ArrayElements, one ArrayColumn per column,
// each with its own Rows.
var table = new ElementResult("Table", "Linearisation", string.Empty)
{
	ArrayElements = new List<ArrayColumn>
	{
		new ArrayColumn("Height", "Height") { Rows = { new ElementResult("H1", "", "0.0"), new ElementResult("H2", "", "2.0") } },
		new ArrayColumn("Volume", "Volume") { Rows = { new ElementResult("V1", "", "0"), new ElementResult("V2", "", "1500") } },
	},
};
var signature = new ElementResult("Signature", "Checked by", string.Empty)
{
	SignatureLine = new List<SignatureLinePart> { new SignatureLinePart("Name", "Name") { Width = 60 }, new SignatureLinePart("Date", "Date") },
};
report.Items.Add(new NavPage { Name = "Main", Text = "Measured values", Items = { level, table, signature } });
// The four bytes are stored as base64 text, so Encoding must say base64, since text without an
// encoding is decoded as hex.
report.Pictures.Add(new Picture { Name = "Logo", Encoding = "base64", PictureAsBytes = Convert.ToBase64String(new byte[] { 0x89, 0x50, 0x4E, 0x47 }) });

var serializer = new XmlSerializer(typeof(Navigation));
var writer = new StringWriter();
serializer.Serialize(writer, report);
Console.WriteLine(writer);

var read = (Navigation)serializer.Deserialize(new StringReader(writer.ToString()));
Console.WriteLine($"Picture bytes: {read.Pictures[0].GetPicture().Length}");
Console.WriteLine($"Keywords: {read.DocumentData.PdfInfoKeywords}");
