using Infragistics.Win;

namespace InfragisticsExtensions {
    /// <summary>
    /// The combo editor of the payee columns. Its drop-down button is laid out by
    /// <see cref="EditorWithComboUIElement"/>, which reads the button's alignment, display style and
    /// default appearance from this editor.
    /// </summary>
    public class EditorWithComboCopy : EditorWithCombo {
        public EditorWithComboCopy() {
        }
    }
}
