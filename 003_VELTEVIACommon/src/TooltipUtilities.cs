/*
 * Sizes and places DevComponents SuperTooltip boxes. SetTooltipSize measures the header, body and
 * footer text with the given font and writes the result into TooltipInfo.CustomSize. The
 * PositionTooltip overloads then read CustomSize and place the box 12 pixels right of and below
 * the mouse, flipping it left or up when it would run past the screen's working area. Sizing
 * therefore has to happen before positioning.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing;

namespace VELTEVIA.Common
{
    /// <summary>
    /// Functional Purpose: Contains common methods to help setup tooltips on controls.
    /// </summary>
    public static class TooltipUtilities
    {
        #region Methods (4)

        // Public Methods (4) 

        public static void PositionTooltip(Point mousePointOnControl, SuperTooltipEventArgs e, Control control)
        {
            Point locationOnScreen = control.PointToScreen(mousePointOnControl);
            e.Location = PositionBoxOnScreen(locationOnScreen, e.TooltipInfo.CustomSize.Width, e.TooltipInfo.CustomSize.Height, 12);
        }

        public static void PositionTooltip(Point mousePointOnScreen, SuperTooltipEventArgs e)
        {
            e.Location = PositionBoxOnScreen(mousePointOnScreen, e.TooltipInfo.CustomSize.Width, e.TooltipInfo.CustomSize.Height, 12);
        }

        public static Point PositionBoxOnScreen(Point mousePointOnScreen, int width, int height, int margin)
        {
            // Gets the working area of the screen holding the mouse point, which leaves out docked
            // bars such as the taskbar.
            Rectangle screen = Screen.GetWorkingArea(mousePointOnScreen);

            int screenRight = screen.Left + screen.Width;
            int screenBottom = screen.Top + screen.Height;

            int newX = mousePointOnScreen.X;
            int newY = mousePointOnScreen.Y;
            newX += margin;
            newY += margin;
            // The box stays where it is if its right edge overshoots by no more than margin.
            // Example: area 0 to 1920, mouse X 1700, width 300, margin 12. Then 1712 + 300 = 2012
            // is greater than 1932, so newX becomes 1700 - 300 - 12 = 1388.
            if (newX + width > screenRight + margin) //Too wide to fit normally

            {
                newX = mousePointOnScreen.X - width - margin;
                if (newX < screen.Left)
                {
                    // If the box is still off the left edge, it is pinned to whichever side lies
                    // away from the mouse, judged against half of screenRight.
                    if (mousePointOnScreen.X > screenRight / 2)
                        newX = screen.Left + margin;
                    else
                        newX = screenRight - width - margin;
                }
            }

            // Applies the same rule on the vertical axis, flipping the box above the mouse.
            if (newY + height > screenBottom + margin)
            {
                newY = mousePointOnScreen.Y - height - margin;
                if (newY < screen.Top)
                {
                    if (mousePointOnScreen.Y > screenBottom / 2)
                        newY = screen.Top + margin;
                    else
                        newY = screenBottom - height - margin;
                }
            }

            return new Point(newX, newY);
        }

        public static Point PositionBoxOnScreen(Point mousePointOnControl, int width, int height, int margin, Control control)
        {
            Point locationOnScreen = control.PointToScreen(mousePointOnControl);
            return PositionBoxOnScreen(locationOnScreen, width, height, margin);
        }

        /// <summary>
        /// Tooltips can be a maximum width and height
        /// </summary>
        public static void SetTooltipSize(SuperTooltipEventArgs e, Font font)
        {
            int maxWidth;
            int maxHeight;

            Size customSize = e.TooltipInfo.CustomSize;
            maxWidth = customSize.Width;
            maxHeight = e.TooltipInfo.CustomSize.Height;
            // A zero dimension in CustomSize means no limit on that side.
            if (maxWidth == 0)
                maxWidth = int.MaxValue;
            if (maxHeight == 0)
                maxHeight = int.MaxValue;

            SetTooltipSize(e, font, maxWidth, maxHeight);
        }

        /// <summary>
        /// Tooltips can be a maximum width and height
        /// </summary>
        public static void SetTooltipSize(SuperTooltipEventArgs e, Font font, int maxWidth, int maxHeight)
        {
            Size headerSize = new Size(0, 0);
            Size footerSize = new Size(0, 0);
            // Measured only for its height, which serves as the line height of this font.
            Size oneLineSize = TextRenderer.MeasureText("ABCDEFGHIJKLMNOPQRSTUVWXYZ", font);


            // The body wraps within both limits, the header wraps within the width only, and the
            // footer is measured on one line without wrapping.
            Size bodySize = TextRenderer.MeasureText(e.TooltipInfo.BodyText, font, new Size(maxWidth, maxHeight), TextFormatFlags.WordBreak);
            if (e.TooltipInfo.HeaderVisible)
                headerSize = TextRenderer.MeasureText(e.TooltipInfo.HeaderText, font, new Size(maxWidth, int.MaxValue), TextFormatFlags.WordBreak);
            if (e.TooltipInfo.FooterVisible)
                footerSize = TextRenderer.MeasureText(e.TooltipInfo.FooterText, font, new Size(maxWidth, maxHeight), TextFormatFlags.Default);

            int width = Math.Max(bodySize.Width, headerSize.Width);
            width = Math.Max(width, footerSize.Width);
            // Example: widest text 200 gives 200 + 14 = 214, which is then capped at maxWidth.
            width += (int)(width * .07); //Add a couple pixels to prevent word-wrap

            if (width > maxWidth)
                width = maxWidth;

            // Example: body 40, header visible with height 13, no footer, line height 13. That
            // gives 40 + 13 + 0 + 5 = 58, plus 19 for the header, for 77. With neither header nor
            // footer visible, 10 is added instead.
            int height = bodySize.Height + headerSize.Height + footerSize.Height + 5;
            if (!e.TooltipInfo.HeaderVisible && !e.TooltipInfo.FooterVisible)
                height += 10;
            if (e.TooltipInfo.HeaderVisible)
                height += (int)(oneLineSize.Height * 1.5);

            if (e.TooltipInfo.FooterVisible && !String.IsNullOrEmpty(e.TooltipInfo.FooterText))
                height += (int)(oneLineSize.Height * 1.5);
    

            if (height > maxHeight)
                height = maxHeight;

            e.TooltipInfo.CustomSize = new Size(width, height);
        }



        #endregion Methods 
    }
}
