/*
 * Defines an XML-serializable document model: a Navigation root holds document metadata, device
 * data, a tree of NavPage entries and a list of embedded pictures. Each NavPage nests further
 * pages and ElementResult items, and an ElementResult can carry a table as ArrayColumn lists whose
 * rows are again ElementResult, or a signature line built from SignatureLinePart pieces.
 * XmlSerializer reads and writes all of this through public members, and the read-only bool
 * properties ending in Specified follow its naming convention to leave a member out while it holds
 * its default or empty value. Picture keeps its content as text and decodes it into a stream on
 * request.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALVAREN.Documentation.Contracts
{
	[Serializable]
	public sealed class Navigation
	{
		[XmlElement]
		public DocumentData DocumentData;
		public bool DocumentDataSpecified => DocumentData != null;

		/// <summary>
		/// DeviceData has no Specified companion, so an empty list is still written as an empty
		/// element.
		/// </summary>
		[XmlArrayItem(typeof(ElementResult))]
		public List<ElementResult> DeviceData;

		/// <summary>
		/// With no XmlAttribute, these page sizes are written as child elements.
		/// </summary>
		public int PageWidth { get; set; }

		public int PageHeight { get; set; }

		[XmlArrayItem(typeof(NavPage))]
		public List<NavPage> Items;

		[XmlArrayItem(typeof(Picture))]
		public List<Picture> Pictures;
		/// <summary>
		/// A null list also gives false here, because the lifted comparison null &gt; 0 is false,
		/// so Pictures is written only with at least one entry.
		/// </summary>
		public bool PicturesSpecified => Pictures?.Count > 0;

		/// <summary>
		/// Defaults to true, so a document read back without this element keeps its start page.
		/// </summary>
		public bool WithStartPage { get; set; } = true;

		public string DocumentFileName { get; set; }

		/// <summary>
		/// All three lists start empty so callers can add to them without a null check.
		/// </summary>
		public Navigation()
		{
			DeviceData = new List<ElementResult>();
			Items = new List<NavPage>();
			Pictures = new List<Picture>();
		}
	}

	[Serializable]
	public sealed class NavPage
	{
		private string _name;
		private string _text;
		/// <summary>
		/// -1 means no tab position; TabPosPercentSpecified writes the value only when it is above
		/// zero, so 0 is left out as well.
		/// </summary>
		private int _tabPosPercent = -1;
		private bool _splitPageAllowed;
		private bool _addPageBreak;
		private bool _underlined;

		[XmlArrayItem(typeof(NavPage))]
		public List<NavPage> ChildNavPages = new List<NavPage>();
		/// <summary>
		/// Pages nest through ChildNavPages to any depth; children and items are written only when
		/// their list is non-empty.
		/// </summary>
		public bool ChildNavPagesSpecified => ChildNavPages?.Count > 0;

		[XmlArrayItem(typeof(ElementResult))]
		public List<ElementResult> Items = new List<ElementResult>();
		public bool ItemsSpecified => Items?.Count > 0;

		public NavPage()
		{
			_tabPosPercent = -1;
			_splitPageAllowed = false;
			_addPageBreak = false;
		}

		[XmlAttribute]
		public string Name
		{
			get => _name;
			set => _name = value;
		}

		[XmlAttribute]
		public string Text
		{
			get => _text;
			set => _text = value;
		}

		[XmlAttribute]
		public int TabPosPercent
		{
			get => _tabPosPercent;
			set => _tabPosPercent = value;
		}
		public bool TabPosPercentSpecified => TabPosPercent > 0;

		[XmlAttribute]
		public bool Underlined
		{
			get => _underlined;
			set => _underlined = value;
		}
		/// <summary>
		/// Underlined, SplitPageAllowed and AddPageBreak are each written only when true, and an
		/// absent attribute reads back as false.
		/// </summary>
		public bool UnderlinedSpecified => Underlined;

		[XmlAttribute]
		public bool SplitPageAllowed
		{
			get => _splitPageAllowed;
			set => _splitPageAllowed = value;
		}
		public bool SplitPageAllowedSpecified => SplitPageAllowed;

		[XmlAttribute]
		public bool AddPageBreak
		{
			get => _addPageBreak;
			set => _addPageBreak = value;
		}
		public bool AddPageBreakSpecified => AddPageBreak;
	}

	[Serializable]
	public sealed class ElementResult
	{
		/// <summary>
		/// The table and signature-line lists have no initializer and stay null until assigned,
		/// unlike ArrayColumn.Rows.
		/// </summary>
		private List<ArrayColumn> _arrayElements;
		private bool _synchronized;
		private List<SignatureLinePart> _signatureLine;
		private int _symbolColorArgb;
		private bool _isBold;
		private bool _isItalic;
		private bool _isIndented;

		/// <summary>
		/// Strings start empty and the spacings start as NaN, so an element that was never filled
		/// in writes none of the attributes guarded by a Specified property.
		/// </summary>
		private string _resultValue = string.Empty;
		private bool _visible = true;
		private string _name = string.Empty;
		private string _text = string.Empty;
		private string _picture = string.Empty;
		private string _description = string.Empty;
		private string _message = string.Empty;
		private string _unit = string.Empty;
		private string _cddEntry = string.Empty;
		private string _testResult = string.Empty;
		private double _spacingBefore = double.NaN;
		private double _spacingAfter = double.NaN;

		public ElementResult()
		{
		}

		/// <summary>
		/// Sets only name, text and value; every other member keeps its field default.
		/// </summary>
		public ElementResult(string name, string text, string value)
		{
			_resultValue = value;
			_name = name;
			_text = text;
		}

		[XmlAttribute]
		public string Name
		{
			get => _name;
			set => _name = value;
		}

		[XmlAttribute]
		public string Text
		{
			get => _text;
			set => _text = value;
		}

		/// <summary>
		/// Value is written only when it is neither null nor empty; when absent on reading, it
		/// keeps the empty-string default.
		/// </summary>
		public bool ValueSpecified => !string.IsNullOrEmpty(Value);
		[XmlAttribute]
		public string Value
		{
			get => _resultValue;
			set => _resultValue = value;
		}

		public bool MessageSpecified => !string.IsNullOrEmpty(Message);
		[XmlAttribute]
		public string Message
		{
			get => _message;
			set => _message = value;
		}

		/// <summary>
		/// Visible defaults to true and is written only when false, so a missing attribute reads
		/// back as visible.
		/// </summary>
		public bool VisibleSpecified => !Visible;

		[XmlAttribute]
		public bool Visible
		{
			get => _visible;
			set => _visible = value;
		}

		/// <summary>
		/// Synchronized is written only when true.
		/// </summary>
		public bool SynchronizedSpecified => Synchronized;

		[XmlAttribute]
		public bool Synchronized
		{
			get => _synchronized;
			set => _synchronized = value;
		}

		/// <summary>
		/// SymbolColorArgb is marked XmlIgnore, so it is neither written nor read as XML and is 0
		/// after deserialization.
		/// </summary>
		public bool SymbolColorArgbSpecified => SymbolColorArgb > 0;
		[XmlIgnore]
		public int SymbolColorArgb
		{
			get => _symbolColorArgb;
			set => _symbolColorArgb = value;
		}

		/// <summary>
		/// IsBold, IsItalic and IsIndented follow the same rule: written only when true.
		/// </summary>
		public bool IsBoldSpecified => IsBold;
		[XmlAttribute]
		public bool IsBold
		{
			get => _isBold;
			set => _isBold = value;
		}

		public bool IsItalicSpecified => IsItalic;
		[XmlAttribute]
		public bool IsItalic
		{
			get => _isItalic;
			set => _isItalic = value;
		}

		/// <summary>
		/// TestResult, like Value, is left out when null or empty.
		/// </summary>
		public bool TestResultSpecified => !string.IsNullOrEmpty(TestResult);
		[XmlAttribute]
		public string TestResult
		{
			get => _testResult;
			set => _testResult = value;
		}

		public bool IsIndentedSpecified => IsIndented;
		[XmlAttribute]
		public bool IsIndented
		{
			get => _isIndented;
			set => _isIndented = value;
		}

		/// <summary>
		/// NaN means no spacing was given, while any number including 0 is written: SpacingBefore =
		/// 0 makes SpacingBeforeSpecified true, and the NaN default makes it false.
		/// </summary>
		public bool SpacingBeforeSpecified => !Double.IsNaN(_spacingBefore);
		[XmlAttribute]
		public double SpacingBefore
		{
			get => _spacingBefore;
			set => _spacingBefore = value;
		}

		public bool SpacingAfterSpecified => !Double.IsNaN(_spacingAfter);
		[XmlAttribute]
		public double SpacingAfter
		{
			get => _spacingAfter;
			set => _spacingAfter = value;
		}

		/// <summary>
		/// Picture and Description are child elements rather than attributes, each written only
		/// when non-empty.
		/// </summary>
		public bool PictureSpecified => !string.IsNullOrEmpty(this.Picture);
		[XmlElement]
		public string Picture
		{
			get => _picture;
			set => _picture = value;
		}

		public bool DescriptionSpecified => !string.IsNullOrEmpty(Description);
		[XmlElement]
		public string Description
		{
			get => _description;
			set => _description = value;
		}

		public bool UnitSpecified => !string.IsNullOrEmpty(Unit);
		[XmlAttribute]
		public string Unit
		{
			get => _unit;
			set => _unit = value;
		}

		public bool CddEntrySpecified => !string.IsNullOrEmpty(CddEntry);
		[XmlAttribute]
		public string CddEntry
		{
			get => _cddEntry;
			set => _cddEntry = value;
		}

		/// <summary>
		/// Each ArrayColumn holds its own Rows of ElementResult cells, so tables nest through this
		/// same type; the list is written only when it has at least one column.
		/// </summary>
		public bool ArrayElementsSpecified => ArrayElements?.Count > 0;
		[XmlArrayItem(typeof(ArrayColumn))]
		public List<ArrayColumn> ArrayElements 
		{
			get => _arrayElements;
			set => _arrayElements = value;
		}

		/// <summary>
		/// The signature line is written only when it has at least one part.
		/// </summary>
		public bool SignatureLineSpecified => SignatureLine?.Count > 0;
		[XmlArrayItem(typeof(SignatureLinePart))]
		public List<SignatureLinePart> SignatureLine
		{
			get => _signatureLine;
			set => _signatureLine = value;
		}
	}

	[Serializable]
	public sealed class ArrayColumn
	{
		private string _name;
		private string _text;
		private int _width;
		/// <summary>
		/// Rows starts as an empty list so cells can be added at once; RowsSpecified still keeps it
		/// out of the XML while it is empty.
		/// </summary>
		private List<ElementResult> _rows = new List<ElementResult>();

		public ArrayColumn()
		{
		}

		public ArrayColumn(string name, string text)
		{
			_name = name;
			_text = text;
		}

		[XmlAttribute]
		public string Name
		{
			get => _name;
			set => _name = value;
		}

		[XmlAttribute]
		public string Text
		{
			get => _text;
			set => _text = value;
		}

		[XmlAttribute]
		public int Width
		{
			get => _width;
			set => _width = value;
		}
		/// <summary>
		/// A width of 0 or less counts as unset and is not written.
		/// </summary>
		public bool WidthSpecified => Width > 0;

		[XmlArrayItem(typeof(ElementResult))]
		public List<ElementResult> Rows
		{
			get => _rows;
			set => _rows = value;
		}
		public bool RowsSpecified => Rows?.Count > 0;
	}

	[Serializable]
	public sealed class Picture
	{
		private string _name;
		private string _text;
		private string _pictureAsBytes;
		private string _encoding;
		private double _scalingFactor;

		/// <summary>
		/// A new Picture assumes hex text and a scale of 1.0 until the XML supplies other values.
		/// </summary>
		public Picture()
		{
			_encoding = "hex";
			_scalingFactor = 1.0;
		}

		/// <summary>
		/// Builds a new stream over freshly decoded bytes on each call. Only the exact lower-case
		/// value "base64" selects Base64; every other value, including "hex", "Base64" and null,
		/// goes to the hex decoder. Null or malformed Base64 text makes Convert.FromBase64String
		/// throw.
		/// </summary>
		public System.IO.MemoryStream GetPicture()
		{
			switch (_encoding)
			{
				case "base64":
					return new System.IO.MemoryStream(Convert.FromBase64String(_pictureAsBytes));

				case "hex":
				default:
					return new System.IO.MemoryStream(HexToBytes(_pictureAsBytes));
			}
		}

		[XmlAttribute]
		public string Name
		{
			get => _name;
			set => _name = value;
		}

		[XmlAttribute]
		public string Text
		{
			get => _text;
			set => _text = value;
		}

		[XmlAttribute]
		public string Encoding
		{
			get => _encoding;
			set => _encoding = value;
		}

		[XmlAttribute]
		public double ScalingFactor
		{
			get => _scalingFactor;
			set => _scalingFactor = value;
		}

		/// <summary>
		/// Holds the encoded picture as element text, not raw bytes; Encoding decides how
		/// GetPicture reads it.
		/// </summary>
		[XmlElement]
		public string PictureAsBytes
		{
			get => _pictureAsBytes;
			set => _pictureAsBytes = value;
		}

		/// <summary>
		/// Reads the string two characters at a time, so the result has Length / 2 bytes and an odd
		/// trailing character is dropped. A pair that Byte.Parse rejects becomes 0 instead of
		/// failing the whole picture. Example: "1Fz9A" has length 5, so count is 2; "1F" gives
		/// 0x1F, "z9" gives 0, and the final "A" is ignored. A null string throws when hex.Length
		/// is read.
		/// </summary>
		private byte[] HexToBytes(string hex)
		{
			int count = hex.Length / 2;

			byte[] bytes = new byte[count];
			for (int i = 0; i < count; i++)
			{
				try
				{
					bytes[i] = Byte.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
				}
				catch (FormatException)
				{
					bytes[i] = 0;
				}
				catch (OverflowException)
				{
					bytes[i] = 0;
				}
			}

			return bytes;
		}

		private System.IO.MemoryStream DeserializePicture(string pictureAsBytes)			
		{
			pictureAsBytes = pictureAsBytes.ToLower();
			pictureAsBytes = pictureAsBytes.Replace('a', ':');
			pictureAsBytes = pictureAsBytes.Replace('b', ';');
			pictureAsBytes = pictureAsBytes.Replace('c', '<');
			pictureAsBytes = pictureAsBytes.Replace('d', '=');
			pictureAsBytes = pictureAsBytes.Replace('e', '>');
			pictureAsBytes = pictureAsBytes.Replace('f', '?');

			var charBytes = System.Text.Encoding.UTF8.GetBytes(pictureAsBytes);
			var byteArray = new byte[charBytes.Length >> 1];

			for (int i = 0; i < (charBytes.Length >> 1); i++)
			{
				byteArray[i] = (byte) ((charBytes[(i << 1)] - 0x30) << 0x4);
				byteArray[i] |= (byte) (charBytes[(i << 1) + 1] - 0x30);
			}

			return new System.IO.MemoryStream(byteArray);
		}
	}

	[Serializable]
	public sealed class SignatureLinePart
	{
		private string _name;
		private string _text;
		private int _width;

		public SignatureLinePart()
		{
		}

		public SignatureLinePart(string name, string text)
		{
			_name = name;
			_text = text;
		}

		[XmlAttribute]
		public string Name
		{
			get => _name;
			set => _name = value;
		}

		[XmlAttribute]
		public string Text
		{
			get => _text;
			set => _text = value;
		}

		[XmlAttribute]
		public int Width
		{
			get => _width;
			set => _width = value;
		}
		/// <summary>
		/// A width of 0 or less counts as unset and is not written.
		/// </summary>
		public bool WidthSpecified => Width > 0;
	}

	/// <summary>
	/// Localized labels and device identity for the document; every member except PdfInfoKeywords
	/// is an XML attribute.
	/// </summary>
	[Serializable]
	public sealed class DocumentData
	{
		[XmlAttribute]
		public string DateTextLocalized { get; set; }

		[XmlAttribute]
		public string GeneratedLocalized { get; set; }

		[XmlAttribute]
		public string ContentsTextLocalized { get; set; }

		[XmlAttribute]
		public string FootnoteTextLocalized { get; set; }

		[XmlAttribute]
		public string PageTextLocalized { get; set; }

		[XmlAttribute]
		public string CoverTextLocalized { get; set; }

		[XmlAttribute]
		public string DeviceDataTextLocalized { get; set; }

		[XmlAttribute]
		public string TableOfContentTextLocalized { get; set; }

		[XmlAttribute]
		public string CreatedOnTextLocalized { get; set; }

		[XmlAttribute]
		public string DeviceTagTextLocalized { get; set; }

		[XmlAttribute]
		public string SerialnumberTextLocalized { get; set; }

		[XmlAttribute]
		public string DeviceNameTextLocalized { get; set; }

		[XmlAttribute]
		public string DTMVersionLastSaveTextLocalized { get; set; }

		/// <summary>
		/// As an attribute, XmlSerializer writes this DateTime in xs:dateTime form.
		/// </summary>
		[XmlAttribute]
		public System.DateTime BackupDateValue { get; set; }

		[XmlAttribute]
		public string DtmCollectionValue { get; set; }

		[XmlAttribute]
		public string PdfInfoTitle { get; set; }

		/// <summary>
		/// Recomputed on every read from the identity properties below; having no setter, it is not
		/// written by XmlSerializer. A null property leaves the text after its label empty, so with
		/// DocumentationType "Full" and the other strings null the text begins "Type:Full SnrAscii:
		/// Snr: Tag:". In the custom timestamp format, each ':' is replaced by the current
		/// culture's time separator.
		/// </summary>
		public string PdfInfoKeywords =>
			$"Type:{DocumentationType} SnrAscii:{SerialNumberAscii} Snr:{SerialNumber} Tag:{DeviceTag} DtmId:{DtmId} DeviceName:{DeviceName} TimeStamp:{BackupDateValue:yyyy-MM-dd HH:mm:ss}";
		
		[XmlAttribute]
		public string DeviceTag { get; set; }
		
		[XmlAttribute]
		public string DeviceName { get; set; }
		
		[XmlAttribute]
		public string SerialNumber { get; set; }
		
		[XmlAttribute]
		public string SerialNumberAscii { get; set; }
		
		[XmlAttribute]
		public string DTMVersionLastSave { get; set; }

		[XmlAttribute]
		public string DocumentationType { get; set; }

		[XmlAttribute]
		public string DtmId { get; set; }
	}
}
