// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Whether a calculator drop-down's text can be typed.
    /// </summary>
    public enum CalculatorDropDownStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Text can be typed.</summary>
        DropDown,
        /// <summary>Only the calculator sets the value.</summary>
        DropDownList
    }

    /// <summary>
    /// A text editor with a plain calculator: while its drop-down is open, the text is a sum
    /// (for example "12.50+3*2") that "=" or Enter works out, putting the result in the text
    /// and closing the drop-down. No calculator window is shown.
    /// </summary>
    public class CalcDropDownEditor : EditorWithText
    {
        /// <summary>
        /// Creates the editor.
        /// </summary>
        public CalcDropDownEditor()
        {
        }

        /// <summary>
        /// Has a drop-down.
        /// </summary>
        public override bool SupportsDropDown
        {
            get { return true; }
        }

        internal override void OnDropDownKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '=')
            {
                this.Calculate();
                e.Handled = true;
            }
        }

        internal override void OnDropDownKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.Calculate();
            }
        }

        /// <summary>
        /// Works out the sum in the text box, puts the result there and closes the drop-down.
        /// Text that is not a sum is left as it is.
        /// </summary>
        void Calculate()
        {
            decimal result;
            if (Calculator.TryEvaluate(this.TextBox.Text, out result))
            {
                this.SetTextAsTyped(result.ToString(CultureInfo.CurrentCulture));
            }
            this.CloseUp();
        }
    }

    /// <summary>
    /// Works out a sum of numbers with + - * / and brackets (* and / before + and -).
    /// </summary>
    internal static class Calculator
    {
        public static bool TryEvaluate(string text, out decimal result)
        {
            result = 0m;
            if (String.IsNullOrEmpty(text))
            {
                return false;
            }
            try
            {
                List<string> tokens = Tokenize(text);
                int position = 0;
                result = ParseSum(tokens, ref position);
                return position == tokens.Count;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (DivideByZeroException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        static List<string> Tokenize(string text)
        {
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if ("+-*/()".IndexOf(c) >= 0)
                {
                    tokens.Add(c.ToString());
                    i++;
                }
                else if (Char.IsWhiteSpace(c))
                {
                    i++;
                }
                else
                {
                    int start = i;
                    while (i < text.Length && "+-*/()".IndexOf(text[i]) < 0 && !Char.IsWhiteSpace(text[i]))
                    {
                        i++;
                    }
                    tokens.Add(text.Substring(start, i - start));
                }
            }
            return tokens;
        }

        static decimal ParseSum(List<string> tokens, ref int position)
        {
            decimal value = ParseProduct(tokens, ref position);
            while (position < tokens.Count && (tokens[position] == "+" || tokens[position] == "-"))
            {
                string op = tokens[position++];
                decimal right = ParseProduct(tokens, ref position);
                value = op == "+" ? value + right : value - right;
            }
            return value;
        }

        static decimal ParseProduct(List<string> tokens, ref int position)
        {
            decimal value = ParseFactor(tokens, ref position);
            while (position < tokens.Count && (tokens[position] == "*" || tokens[position] == "/"))
            {
                string op = tokens[position++];
                decimal right = ParseFactor(tokens, ref position);
                value = op == "*" ? value * right : value / right;
            }
            return value;
        }

        static decimal ParseFactor(List<string> tokens, ref int position)
        {
            if (position >= tokens.Count)
            {
                throw new FormatException();
            }
            string token = tokens[position++];
            if (token == "-")
            {
                return -ParseFactor(tokens, ref position);
            }
            if (token == "+")
            {
                return ParseFactor(tokens, ref position);
            }
            if (token == "(")
            {
                decimal inner = ParseSum(tokens, ref position);
                if (position >= tokens.Count || tokens[position] != ")")
                {
                    throw new FormatException();
                }
                position++;
                return inner;
            }
            return Decimal.Parse(token, NumberStyles.Any, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// A text editor control with a calculator drop-down (see <see cref="CalcDropDownEditor"/>).
    /// Grid columns use its <see cref="Editor"/>.
    /// </summary>
    public class UltraCalculatorDropDown : UltraWinEditorControlBase
    {
        readonly CalcDropDownEditor editor = new CalcDropDownEditor();

        /// <summary>
        /// Creates the control.
        /// </summary>
        public UltraCalculatorDropDown()
        {
        }

        /// <summary>
        /// The control's calculator editor.
        /// </summary>
        public override EmbeddableEditorBase Editor
        {
            get { return this.editor; }
        }

        /// <summary>
        /// Whether text can be typed. Kept only.
        /// </summary>
        public CalculatorDropDownStyle CalculatorDropDownStyle { get; set; }

        /// <summary>
        /// Whether the calculator shows memory buttons. Kept only.
        /// </summary>
        public bool CalculatorShowMemoryButtons { get; set; } = true;
    }
}
