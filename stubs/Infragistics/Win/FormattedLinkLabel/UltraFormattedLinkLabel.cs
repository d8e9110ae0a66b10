// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// How an <see cref="UltraFormattedLinkLabel"/> reads its value.
    /// </summary>
    public enum TreatValueAs
    {
        /// <summary>
        /// The value is text with simple markup.
        /// </summary>
        FormattedText
    }

    /// <summary>
    /// A label that shows text with simple markup. Line-break tags (&lt;br/&gt;) become new lines,
    /// every other tag is removed and entities such as &amp;amp; are decoded. Text styles such as
    /// bold are not drawn.
    /// </summary>
    public class UltraFormattedLinkLabel : Label
    {
        static readonly Regex LineBreakTag = new Regex(@"<br\s*/?>", RegexOptions.IgnoreCase);
        static readonly Regex AnyTag = new Regex(@"<[^>]*>");

        object value;
        Appearance appearance;
        TreatValueAs treatValueAs = TreatValueAs.FormattedText;
        bool useAppStyling = true;

        /// <summary>
        /// Creates an empty label. An ampersand in the value is shown as it is, not read as a
        /// mnemonic.
        /// </summary>
        public UltraFormattedLinkLabel()
        {
            this.UseMnemonic = false;
        }

        /// <summary>
        /// The marked-up text. The getter returns the value as it was set; the label shows it
        /// with the markup turned into plain text.
        /// </summary>
        public object Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                this.Text = ToPlainText(value == null ? null : value.ToString());
            }
        }

        /// <summary>
        /// The label's appearance. Its ForeColor, when not empty, becomes the label's text color.
        /// </summary>
        public Appearance Appearance
        {
            get { return this.appearance; }
            set
            {
                this.appearance = value;
                if (value != null && !value.ForeColor.IsEmpty)
                {
                    this.ForeColor = value.ForeColor;
                }
            }
        }

        /// <summary>
        /// How the value is read.
        /// </summary>
        public TreatValueAs TreatValueAs
        {
            get { return this.treatValueAs; }
            set { this.treatValueAs = value; }
        }

        /// <summary>
        /// Whether an application-wide style applies. There is no such style here, so the value
        /// is only kept.
        /// </summary>
        public bool UseAppStyling
        {
            get { return this.useAppStyling; }
            set { this.useAppStyling = value; }
        }

        /// <summary>
        /// The size the label takes: with a maximum width, the text wraps at that width and the
        /// label grows in height to show all of it.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (this.MaximumSize.Width > 0 && (proposedSize.Width <= 1 || proposedSize.Width > this.MaximumSize.Width))
            {
                proposedSize.Width = this.MaximumSize.Width;
            }
            return base.GetPreferredSize(proposedSize);
        }

        /// <summary>
        /// Turns line-break tags into new lines, removes the other tags and decodes entities.
        /// For example "a &amp;amp; b&lt;br/&gt;&lt;b&gt;c&lt;/b&gt;" becomes "a &amp; b", a new
        /// line, then "c".
        /// </summary>
        static string ToPlainText(string markup)
        {
            if (String.IsNullOrEmpty(markup))
            {
                return markup;
            }
            string text = LineBreakTag.Replace(markup, "\n");
            text = AnyTag.Replace(text, String.Empty);
            return WebUtility.HtmlDecode(text);
        }
    }
}
