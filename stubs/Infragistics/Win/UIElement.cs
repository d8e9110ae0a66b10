// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
    /// <summary>
    /// The border style of an element.
    /// </summary>
    public enum UIElementBorderStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>No border.</summary>
        None,
        /// <summary>A sunken border.</summary>
        Inset,
        /// <summary>A raised border.</summary>
        Raised,
        /// <summary>A single line.</summary>
        Solid
    }

    /// <summary>
    /// The look of a button element.
    /// </summary>
    public enum UIElementButtonStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>No border.</summary>
        Borderless,
        /// <summary>Flat, no border.</summary>
        FlatBorderless,
        /// <summary>Like an Office 2003 toolbar button.</summary>
        Office2003ToolbarButton
    }

    /// <summary>
    /// A rectangle of a control's surface that stands for one part of it (a cell, a header, a
    /// tab, a text...). Elements form a tree: each has a parent and child elements, and an
    /// element can carry a context object (the cell, tab... it stands for). The stand-in keeps
    /// the tree for hit-testing; it does not draw.
    /// </summary>
    public abstract class UIElement
    {
        UIElement parent;
        readonly UIElementsCollection childElements = new UIElementsCollection();
        Rectangle rect;
        UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
        object primaryContext;
        bool isMouseOver;

        /// <summary>
        /// Creates an element under <paramref name="parent"/> (null for a top element). The
        /// element is not added to the parent's child elements; the parent's owner does that.
        /// </summary>
        protected UIElement(UIElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The element this one lies in; null for a top element.
        /// </summary>
        public UIElement Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// The elements inside this one.
        /// </summary>
        public UIElementsCollection ChildElements
        {
            get { return this.childElements; }
        }

        /// <summary>
        /// Where the element lies, in the control's client coordinates.
        /// </summary>
        public Rectangle Rect
        {
            get { return this.rect; }
            set { this.rect = value; }
        }

        /// <summary>
        /// <see cref="Rect"/> less one pixel on each side when the element has a border.
        /// </summary>
        public Rectangle RectInsideBorders
        {
            get
            {
                Rectangle inside = this.rect;
                if (this.borderStyle != UIElementBorderStyle.None && this.borderStyle != UIElementBorderStyle.Default)
                {
                    inside.Inflate(-1, -1);
                }
                return inside;
            }
        }

        /// <summary>
        /// The element's border style. Kept only.
        /// </summary>
        public virtual UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set { this.borderStyle = value; }
        }

        /// <summary>
        /// The object this element stands for (a cell, a row, a tab...), or null. Set by the code
        /// that builds the elements.
        /// </summary>
        public object PrimaryContext
        {
            get { return this.primaryContext; }
            set { this.primaryContext = value; }
        }

        /// <summary>
        /// The application-style role of the element; none here.
        /// </summary>
        public virtual UIRole UIRole
        {
            get { return null; }
        }

        /// <summary>
        /// Whether the mouse pointer is over this element or one of its children. Kept up to
        /// date by the control that owns the elements as the pointer moves.
        /// </summary>
        protected internal bool IsMouseOver
        {
            get { return this.isMouseOver; }
            internal set { this.isMouseOver = value; }
        }

        /// <summary>
        /// Returns the first context object of type <paramref name="type"/> found on this element
        /// or, going up, on its ancestors; null when there is none.
        /// </summary>
        public object GetContext(Type type)
        {
            for (UIElement element = this; element != null; element = element.parent)
            {
                object context = element.primaryContext;
                if (context != null && (type == null || type.IsInstanceOfType(context)))
                {
                    return context;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns this element or the nearest ancestor that is of type <paramref name="type"/>;
        /// null when there is none.
        /// </summary>
        public UIElement GetAncestor(Type type)
        {
            for (UIElement element = this; element != null; element = element.parent)
            {
                if (type.IsInstanceOfType(element))
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first element of type <paramref name="type"/> below this one, searching
        /// the children in order and depth first; null when there is none.
        /// </summary>
        public UIElement GetDescendant(Type type)
        {
            foreach (UIElement child in this.childElements)
            {
                if (type.IsInstanceOfType(child))
                {
                    return child;
                }
                UIElement found = child.GetDescendant(type);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the deepest element whose rectangle holds <paramref name="point"/>: this
        /// element or one below it; null when the point lies outside this element. Later
        /// children lie on top of earlier ones.
        /// </summary>
        public UIElement ElementFromPoint(Point point)
        {
            if (!this.rect.Contains(point))
            {
                return null;
            }
            for (int i = this.childElements.Count - 1; i >= 0; i--)
            {
                UIElement found = this.childElements[i].ElementFromPoint(point);
                if (found != null)
                {
                    return found;
                }
            }
            return this;
        }

        /// <summary>
        /// Finds an element of type <paramref name="type"/> in <paramref name="oldElements"/> so
        /// that it can be used again; with <paramref name="remove"/> it is taken out of the
        /// collection. Returns null when there is none.
        /// </summary>
        public static UIElement ExtractExistingElement(UIElementsCollection oldElements, Type type, bool remove)
        {
            if (oldElements == null)
            {
                return null;
            }
            for (int i = 0; i < oldElements.Count; i++)
            {
                UIElement element = oldElements[i];
                if (element != null && element.GetType() == type)
                {
                    if (remove)
                    {
                        oldElements.RemoveAt(i);
                    }
                    return element;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The child elements of a <see cref="UIElement"/>.
    /// </summary>
    public class UIElementsCollection : IEnumerable<UIElement>
    {
        readonly List<UIElement> list = new List<UIElement>();

        /// <summary>
        /// The number of elements.
        /// </summary>
        public int Count
        {
            get { return this.list.Count; }
        }

        /// <summary>
        /// The element at <paramref name="index"/>.
        /// </summary>
        public UIElement this[int index]
        {
            get { return this.list[index]; }
        }

        /// <summary>
        /// The position of <paramref name="element"/>, or -1.
        /// </summary>
        public int IndexOf(UIElement element)
        {
            return this.list.IndexOf(element);
        }

        /// <summary>
        /// Adds an element at the end (on top of the others).
        /// </summary>
        public void Add(UIElement element)
        {
            this.list.Add(element);
        }

        /// <summary>
        /// Removes the element at <paramref name="index"/>.
        /// </summary>
        public void RemoveAt(int index)
        {
            this.list.RemoveAt(index);
        }

        /// <summary>
        /// Removes all elements.
        /// </summary>
        public void Clear()
        {
            this.list.Clear();
        }

        /// <summary>
        /// Enumerates the elements in order.
        /// </summary>
        public IEnumerator<UIElement> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.list.GetEnumerator();
        }
    }

    /// <summary>
    /// The top element of a control: it covers the control's client area.
    /// </summary>
    public class ControlUIElementBase : UIElement
    {
        readonly Control control;

        /// <summary>
        /// Creates the top element of <paramref name="control"/>.
        /// </summary>
        public ControlUIElementBase(Control control)
            : base(null)
        {
            this.control = control;
        }

        /// <summary>
        /// The control the element belongs to.
        /// </summary>
        public Control Control
        {
            get { return this.control; }
        }
    }

    /// <summary>
    /// Base of the elements that show text.
    /// </summary>
    public class TextUIElementBase : UIElement
    {
        string text;

        /// <summary>
        /// Creates a text element.
        /// </summary>
        public TextUIElementBase(UIElement parent, string text)
            : base(parent)
        {
            this.text = text;
        }

        /// <summary>
        /// The text shown.
        /// </summary>
        public virtual string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }
    }

    /// <summary>
    /// An element that shows a piece of text.
    /// </summary>
    public class TextUIElement : TextUIElementBase
    {
        /// <summary>
        /// Creates a text element.
        /// </summary>
        public TextUIElement(UIElement parent, string text)
            : base(parent, text)
        {
        }

        /// <summary>
        /// The part of the element the text takes up: the element's rectangle, narrowed to the
        /// text's measured width (with the default dialog font) when the text is narrower.
        /// </summary>
        public Rectangle TextArea
        {
            get
            {
                Rectangle area = this.Rect;
                if (String.IsNullOrEmpty(this.Text))
                {
                    area.Width = 0;
                    return area;
                }
                int width = TextRenderer.MeasureText(this.Text, Control.DefaultFont).Width;
                if (width < area.Width)
                {
                    area.Width = width;
                }
                return area;
            }
        }
    }

    /// <summary>
    /// An element that shows an image.
    /// </summary>
    public class ImageUIElement : UIElement
    {
        Image image;

        /// <summary>
        /// Creates an image element.
        /// </summary>
        public ImageUIElement(UIElement parent, Image image)
            : base(parent)
        {
            this.image = image;
        }

        /// <summary>
        /// The image shown.
        /// </summary>
        public Image Image
        {
            get { return this.image; }
            set { this.image = value; }
        }
    }

    /// <summary>
    /// The element an editor puts into its owner (a grid cell, an editor control) to show a
    /// value. Its context is the owner's context (for a grid cell, the cell).
    /// </summary>
    public abstract class EmbeddableUIElementBase : UIElement
    {
        EmbeddableEditorOwnerBase owner;
        EmbeddableEditorBase editor;
        object ownerContext;

        /// <summary>
        /// Creates the element and calls <see cref="Initialize"/>.
        /// </summary>
        protected EmbeddableUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
            bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parentElement)
        {
            this.SetBinding(owner, editor, ownerContext);
        }

        /// <summary>
        /// (Re)binds the element to an owner, an editor and the owner's context. The flags about
        /// edit elements, borders and tool tips are only for drawing and are not kept.
        /// </summary>
        public virtual void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
            bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
        {
            this.SetBinding(owner, editor, ownerContext);
        }

        void SetBinding(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext)
        {
            this.owner = owner;
            this.editor = editor;
            this.ownerContext = ownerContext;
            this.PrimaryContext = ownerContext;
        }

        /// <summary>
        /// The owner the element shows a value for.
        /// </summary>
        public EmbeddableEditorOwnerBase Owner
        {
            get { return this.owner; }
        }

        /// <summary>
        /// The owner's context (for a grid cell, the cell).
        /// </summary>
        public object OwnerContext
        {
            get { return this.ownerContext; }
        }

        /// <summary>
        /// The editor.
        /// </summary>
        public EmbeddableEditorBase Editor
        {
            get { return this.editor; }
        }

        /// <summary>
        /// True while the editor is editing through this element.
        /// </summary>
        public bool IsInEditMode
        {
            get { return this.editor != null && this.editor.ElementBeingEdited == this; }
        }
    }

    /// <summary>
    /// The element of a masked-text editor.
    /// </summary>
    public class EditorWithMaskEmbeddableUIElement : EmbeddableUIElementBase
    {
        /// <summary>
        /// Creates the element.
        /// </summary>
        public EditorWithMaskEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
            bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {
        }
    }

    /// <summary>
    /// Where an editor's drop-down button sits.
    /// </summary>
    public enum ButtonAlignment
    {
        /// <summary>At the left.</summary>
        Left,
        /// <summary>At the right.</summary>
        Right
    }

    /// <summary>
    /// When an editor element shows its edit parts (buttons, borders).
    /// </summary>
    public enum EmbeddableElementDisplayStyle
    {
        /// <summary>Left to the default.</summary>
        Default,
        /// <summary>Always.</summary>
        Standard,
        /// <summary>Only when active or under the pointer.</summary>
        OfficeXP
    }

    /// <summary>
    /// The element of a text editor with a drop-down button. Derived elements choose the button,
    /// whether it is shown and on which side.
    /// </summary>
    public abstract class EditorWithTextAndDropDownUIElementBase : EmbeddableUIElementBase
    {
        /// <summary>
        /// Creates the element.
        /// </summary>
        protected EditorWithTextAndDropDownUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
            bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {
        }

        /// <summary>
        /// Whether the drop-down button is shown. True here.
        /// </summary>
        protected virtual bool IncludeDropDownButton
        {
            get { return true; }
        }

        /// <summary>
        /// On which side the drop-down button sits. Right here.
        /// </summary>
        protected virtual ButtonAlignment ButtonAlignment
        {
            get { return ButtonAlignment.Right; }
        }

        /// <summary>
        /// Creates the drop-down button element; <paramref name="oldElements"/> holds the
        /// previous children, from which one may be taken again.
        /// </summary>
        protected virtual EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements)
        {
            EditorWithTextBaseDropDownButtonUIElement button = (EditorWithTextBaseDropDownButtonUIElement)UIElement.ExtractExistingElement(
                oldElements, typeof(EditorWithTextBaseDropDownButtonUIElement), true);
            return button ?? new EditorWithTextBaseDropDownButtonUIElement(this);
        }

        /// <summary>
        /// Fills in the button's default look. Leaves it unchanged here.
        /// </summary>
        protected virtual void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
        }
    }

    /// <summary>
    /// The drop-down button of a text editor element.
    /// </summary>
    public class EditorWithTextBaseDropDownButtonUIElement : UIElement
    {
        /// <summary>
        /// Creates the button under the editor element <paramref name="parentElement"/>.
        /// </summary>
        public EditorWithTextBaseDropDownButtonUIElement(EmbeddableUIElementBase parentElement)
            : base(parentElement)
        {
        }
    }

    /// <summary>
    /// Data of the events about the element under the mouse pointer.
    /// </summary>
    public class UIElementEventArgs : EventArgs
    {
        readonly UIElement element;

        /// <summary>
        /// Creates the data.
        /// </summary>
        public UIElementEventArgs(UIElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// The element the pointer entered or left.
        /// </summary>
        public UIElement Element
        {
            get { return this.element; }
        }
    }

    /// <summary>
    /// Handles MouseEnterElement and MouseLeaveElement.
    /// </summary>
    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
