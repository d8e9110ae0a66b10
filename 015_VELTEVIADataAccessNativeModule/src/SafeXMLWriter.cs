/*
 * Writes XML to a file as its base writer does, except that WriteString first removes characters
 * XML does not allow.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace VELTEVIA.DataAccess.NativeModule
{
	/// <summary>
	/// An XmlTextWriter that cleans up invalid xml characters when writing text.
	/// </summary>
	internal class SafeXMLWriter : XmlTextWriter
	{
		public SafeXMLWriter(string filename, Encoding encoding) : base(filename, encoding)
		{
		}

		public static string CleanInvalidXmlChars(string text)
		{
			// Removes unpaired high or low surrogates and characters outside tab, LF, CR and XML's
			// allowed ranges, while matched surrogate pairs are kept.
			string regex = @"[\uD800-\uDBFF](?![\uDC00-\uDFFF])|(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]|[^\u0009\u000A\u000D\u0020-\uD7FF\uD800-\uDFFF\uE000-\uFFFD]";
			return Regex.Replace(text, regex, "");
		}

		public override void WriteString(string text)
		{
			text = CleanInvalidXmlChars(text);
			base.WriteString(text);
		}
	}
}
