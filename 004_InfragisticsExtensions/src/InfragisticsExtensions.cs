/*
 * Provides a custom UI element for an Infragistics combo-style editor (EditorWithComboCopy) that
 * creates and reuses its drop-down button element. It passes button alignment and default button
 * appearance through to the editor, and decides from several settings whether the button is drawn.
 * The button element reports its own app-styling role, and an interface describes what an element
 * exposes for drawing borders and button appearance.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Pelberia.Utilities;

namespace InfragisticsExtensions {
    public class EditorWithComboUIElement : EditorWithTextAndDropDownUIElementBase
    {
        /// <summary>
        /// Typed reference to the editor, so editor-specific members can be reached without casting
        /// each time; it is set in the constructor and again in Initialize.
        /// </summary>
        private EditorWithComboCopy editorWithCombo;

        public EditorWithComboUIElement(UIElement parentElement,
   EmbeddableEditorOwnerBase owner,
   EditorWithComboCopy editor,
   object ownerContext,
   bool includeEditElements,
   bool reserveSpaceForEditElements,
   bool drawOuterBorders,
   bool isToolTip) :
   base(parentElement, owner, (EmbeddableEditorBase)editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip) {
            this.editorWithCombo = editor;
        }

        public override void Initialize(EmbeddableEditorOwnerBase owner,
           EmbeddableEditorBase editor,
           object ownerContext,
           bool includeEditElements,
           bool reserveSpaceForEditElements,
           bool drawOuterBorders,
           bool isToolTip) {
            base.Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
            // Initialize runs when an existing element is reused, possibly with a different
            // editor, so the typed reference is refreshed; the cast throws if the editor is not an
            // EditorWithComboCopy.
            this.editorWithCombo = (EditorWithComboCopy)editor;
        }
        protected override EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements) {
            // A matching button from the previous child elements is taken out and reused; a new
            // one is created only when none is found.
            EditorWithComboDropDownButtonUIElement button = (EditorWithComboDropDownButtonUIElement)UIElement.ExtractExistingElement(oldElements, typeof(EditorWithComboDropDownButtonUIElement), true);

            if (button == null)
                button = new EditorWithComboDropDownButtonUIElement(this);
            return button;
        }

        protected override ButtonAlignment ButtonAlignment {
            get {
                // Alignment comes from the editor, so the base element places the button on
                // whichever side the editor specifies.
                return this.editorWithCombo.ButtonAlignment;
            }
        }
        protected override void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps) {
            // Without an editor, the appearance data and flags are left as the caller passed them.
            if (this.editorWithCombo != null)
                this.editorWithCombo.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
        }

        /// <summary>
        /// Checks are ordered: Never and Always settle it first, then an explicit active or
        /// inactive state from the owner, then hot tracking. For example, with hot tracking on and
        /// a default active state, the button shows when the mouse is over the element or it is in
        /// edit mode.
        /// </summary>
        protected override bool IncludeDropDownButton {
            get {
                if (this.editorWithCombo.ButtonDisplayStyle == Infragistics.Win.ButtonDisplayStyle.Never)
                    return false;

                if (this.editorWithCombo.ButtonDisplayStyle == Infragistics.Win.ButtonDisplayStyle.Always)
                    return true;

                DefaultableBoolean isActiveResult = this.Owner.DrawAsActive(this.OwnerContext);
                //We need to override the off setting. EditorWithCombo overwrites the logic to show the dropdown button only if focused.
                if (isActiveResult == DefaultableBoolean.True)
                    return true;
                if (isActiveResult == DefaultableBoolean.False)
                    return false;
                bool isInHotTrackingState = this.Owner.IsHotTrackingEnabled(this.OwnerContext);
                if (!isInHotTrackingState)
                    return false;

                // IsMouseOver is read by name through ReflectionUtilities and cast to bool.
                if (!(bool)ReflectionUtilities.GetProperty(this, "IsMouseOver") && !this.IsInEditMode)
                    return false;

                return true;
            }
        }
    }
    public class EditorWithComboDropDownButtonUIElement : EditorWithTextBaseDropDownButtonUIElement {
        public EditorWithComboDropDownButtonUIElement(EmbeddableUIElementBase parentElement) : base(parentElement) {
        }
        public override UIRole UIRole {
            get {
                // The role is looked up on first access and the cache is reused afterwards.
                if (this.roleCache.IsEmpty)
                    this.roleCache = new UIRoleCache(this, "ComboDropDownButton");
                return this.roleCache.Role;
            }
        }
        private Infragistics.Win.AppStyling.UIRoleCache roleCache;
   
    }

    /// <summary>
    /// Members an element exposes so borders and button appearance can be resolved for a given role
    /// and role state.
    /// </summary>
    public interface ISupportsActiveBorders {
        Infragistics.Win.EmbeddableElementDisplayStyle DisplayStyle { get; }
        bool IsMouseOver { get; }
        System.Drawing.Color BackColor { get; }
        void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, UIRole role, RoleState roleState);
    }

}
