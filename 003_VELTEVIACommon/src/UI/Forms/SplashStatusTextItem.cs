/*
 * An immutable pair of splash status text and a minimum display TimeSpan. The one-argument
 * constructor uses TimeSpan.Zero, and both readonly fields are set only in the constructor.
 */
using System;

namespace VELTEVIA.Common.UI.Forms
{
    public class SplashStatusTextItem
    {
        #region Fields (2)

        public readonly TimeSpan MinimumTimeSpanDisplayed;
        public readonly string Text;

        #endregion Fields 

        #region Constructors (2)

        public SplashStatusTextItem(string text)
            : this(text, TimeSpan.Zero)
        {
        }

        public SplashStatusTextItem(string text, TimeSpan minimumTimeSpanDisplayed)
        {
            this.Text = text;
            this.MinimumTimeSpanDisplayed = minimumTimeSpanDisplayed;
        }

        #endregion Constructors 
    }
}
