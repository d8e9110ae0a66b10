using System.Drawing;
using Microsoft.SDK.Samples.VistaBridge.Library;

namespace Microsoft.SDK.Samples.VistaBridge.Interop.TaskDialog
{
    /// <summary>
    /// The configuration of a task dialog, as <see cref="InternalTaskDialog"/> reads it. Options
    /// the managed dialog has no control for (expanded text, footer, hyperlinks, progress bars,
    /// radio buttons) keep their defaults.
    /// </summary>
    internal class TaskDialogConfig
    {
        /// <summary>The window title.</summary>
        public string Caption { get; set; }

        /// <summary>The large text at the top.</summary>
        public string Instruction { get; set; }

        /// <summary>The text below the instruction, with simple markup.</summary>
        public string Content { get; set; }

        /// <summary>The font of the content, or null for the default font.</summary>
        public Font ContentFont { get; set; }

        /// <summary>The icon left of the instruction.</summary>
        public TaskDialogStandardIcon MainIcon { get; set; }

        /// <summary>The standard buttons along the bottom.</summary>
        public TaskDialogStandardButtons StandardButtons { get; set; }

        /// <summary>Where the dialog first appears.</summary>
        public TaskDialogStartupLocation StartupLocation { get; set; }

        /// <summary>The check box text, or null for no check box.</summary>
        public string CheckBoxText { get; set; }

        /// <summary>Whether the check box starts checked; null means unchecked.</summary>
        public bool? CheckBoxChecked { get; set; }

        /// <summary>The expander's text while collapsed.</summary>
        public string CollapsedControlText { get; set; }

        /// <summary>The expander's text while expanded.</summary>
        public string ExpandedControlText { get; set; }

        /// <summary>The text shown when expanded.</summary>
        public string ExpandedText { get; set; }

        /// <summary>Whether the expanded text starts shown.</summary>
        public bool Expanded { get; set; }

        /// <summary>Where the expanded text goes.</summary>
        public TaskDialogExpandedInformationLocation ExpansionMode { get; set; }

        /// <summary>The footer text.</summary>
        public string FooterText { get; set; }

        /// <summary>The footer icon.</summary>
        public TaskDialogStandardIcon FooterIcon { get; set; }

        /// <summary>Whether links in the text can be clicked.</summary>
        public bool HyperlinksEnabled { get; set; }

        /// <summary>Whether no radio button starts selected.</summary>
        public bool NoDefaultRadioButton { get; set; }

        /// <summary>Whether a progress bar is shown.</summary>
        public bool ShowProgressBar { get; set; }

        /// <summary>Whether a marquee progress bar is shown.</summary>
        public bool ShowMarqueeProgressBar { get; set; }
    }
}
