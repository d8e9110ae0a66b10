// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// What a <see cref="SuperTooltip"/> shows for one object: a header, a body and a footer (an
    /// "&amp;&amp;" in them stands for one "&amp;"). The header and footer show while visible and
    /// not empty. <see cref="CustomSize"/> and <see cref="BodyImage"/> are held only.
    /// </summary>
    public class SuperTooltipInfo
    {
        private string headerText = string.Empty;
        private string bodyText = string.Empty;
        private string footerText = string.Empty;

        /// <summary>Empty texts, header and footer visible, no custom size.</summary>
        public SuperTooltipInfo()
        {
            HeaderVisible = true;
            FooterVisible = true;
        }

        /// <summary>The header text (null reads as empty).</summary>
        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value ?? string.Empty; }
        }

        /// <summary>The body text (null reads as empty).</summary>
        public string BodyText
        {
            get { return bodyText; }
            set { bodyText = value ?? string.Empty; }
        }

        /// <summary>The footer text (null reads as empty).</summary>
        public string FooterText
        {
            get { return footerText; }
            set { footerText = value ?? string.Empty; }
        }

        /// <summary>Whether the header shows; true until set.</summary>
        public bool HeaderVisible { get; set; }

        /// <summary>Whether the footer shows; true until set.</summary>
        public bool FooterVisible { get; set; }

        /// <summary>The size asked for the tooltip; empty for none. Held only.</summary>
        public Size CustomSize { get; set; }

        /// <summary>An image for the body. Held only.</summary>
        public Image BodyImage { get; set; }
    }
}
