/*
 * Infragistics draw filter for tab captions that hides focus rectangles. It redraws any two-line
 * caption whose tab is tagged with an Account with a negative balance, drawing the second line in
 * the shared red text colour. It asks only for the before-focus and before-foreground phases.
 * Returning true from DrawElement makes the control skip its own drawing for that phase.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.ImageAndTextUIElement;
using Infragistics.Win.UltraWinTabControl;
using VELTEVIA.Common.Constants;
using VELTEVIA.Data;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public class TabCustomDrawFilter : IUIElementDrawFilter
    {
        public DrawPhase GetPhasesToFilter( ref UIElementDrawParams drawParams )
        {
            return DrawPhase.BeforeDrawFocus | DrawPhase.BeforeDrawForeground;
        }

        public bool DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams )
        {
            // Returning true here stops focus rectangles from being drawn on every element this
            // filter handles.
            if ( drawPhase == DrawPhase.BeforeDrawFocus )
            {
                return true;
            }

            if ( drawPhase == DrawPhase.BeforeDrawForeground )
            {
                if ( drawParams.Element is ImageAndTextDependentTextUIElement )
                {
                    ImageAndTextDependentTextUIElement imageAndTextDependentTextUIElement = drawParams.Element as ImageAndTextDependentTextUIElement;

                    if ( imageAndTextDependentTextUIElement.Text.Contains( "\n" ) )
                    {
                        UltraTab tab = imageAndTextDependentTextUIElement.GetContext( typeof( UltraTab ) ) as UltraTab;

                        if ( tab != null )
                        {
                            Account account = tab.Tag as Account;

                            if ( account != null && account.Balance < 0 )
                            {
                                string originalText = imageAndTextDependentTextUIElement.Text;

                                // For "Cash\n-5.00", line one becomes "Cash\n " and line two
                                // becomes "\n-5.00". Both are drawn in the same rectangle, and the
                                // padding newlines keep each part on its own row.
                                string lineOneWithTrailingSpace = originalText.Substring( 0, originalText.IndexOf( '\n' ) ) + "\n ";
                                string lineTwoWithLeadingNewline = originalText.Substring( originalText.IndexOf( '\n' ) );

                                drawParams.DrawString( drawParams.Element.Rect, lineOneWithTrailingSpace, true, false );

                                // The colour changes only between the two draws, so the first line
                                // keeps its normal colour.
                                drawParams.AppearanceData.ForeColor = GeneralConstants.RedTextColor;

                                drawParams.DrawString( drawParams.Element.Rect, lineTwoWithLeadingNewline, true, false );

                                return true;
                            }
                        }
                    }
                }

                // Any other text, single-line caption, untagged tab or non-negative balance falls
                // back to default drawing.
                return false;
            }

            return false;
        }
    }
}
