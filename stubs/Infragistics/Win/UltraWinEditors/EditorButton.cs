// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Handles the click of an editor button.
    /// </summary>
    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    /// <summary>
    /// Data of an editor button's click.
    /// </summary>
    public class EditorButtonEventArgs : EventArgs
    {
        readonly EditorButtonBase button;
        readonly object context;

        /// <summary>
        /// Creates the data.
        /// </summary>
        public EditorButtonEventArgs(EditorButtonBase button, object context)
        {
            this.button = button;
            this.context = context;
        }

        /// <summary>
        /// The button clicked.
        /// </summary>
        public EditorButtonBase Button
        {
            get { return this.button; }
        }

        /// <summary>
        /// The owner context the button was clicked for (for a grid cell, the cell; for an
        /// editor control, null).
        /// </summary>
        public object Context
        {
            get { return this.context; }
        }
    }

    /// <summary>
    /// Base of the buttons shown beside an editor's value.
    /// </summary>
    public abstract class EditorButtonBase : KeyedSubObjectBase
    {
        bool visible = true;

        /// <summary>
        /// Raised inside the suite when the button's visibility or text changes, so that the
        /// control showing it updates.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// Whether the button is shown.
        /// </summary>
        public bool Visible
        {
            get { return this.visible; }
            set
            {
                if (this.visible != value)
                {
                    this.visible = value;
                    this.OnChanged();
                }
            }
        }

        /// <summary>
        /// Called by the owner showing the button when it is clicked.
        /// </summary>
        internal virtual void RaiseClick(object sender, object context)
        {
        }

        internal void OnChanged()
        {
            EventHandler handler = this.Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A push button with a text, shown beside an editor's value.
    /// </summary>
    public class EditorButton : EditorButtonBase
    {
        string text;

        /// <summary>
        /// Raised when the button is clicked. The sender is the control or the editor showing
        /// it.
        /// </summary>
        public event EditorButtonEventHandler Click;

        /// <summary>
        /// Creates a button without text.
        /// </summary>
        public EditorButton()
        {
        }

        /// <summary>
        /// The button's text.
        /// </summary>
        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value;
                this.OnChanged();
            }
        }

        internal override void RaiseClick(object sender, object context)
        {
            EditorButtonEventHandler handler = this.Click;
            if (handler != null)
            {
                handler(sender, new EditorButtonEventArgs(this, context));
            }
        }
    }

    /// <summary>
    /// The buttons on one side of an editor or an editor control.
    /// </summary>
    public class EditorButtonsCollection : EditorButtonsCollectionBase, IEnumerable
    {
        readonly List<EditorButtonBase> buttons = new List<EditorButtonBase>();

        /// <summary>
        /// Raised inside the suite when buttons are added or change.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// The number of buttons.
        /// </summary>
        public override int Count
        {
            get { return this.buttons.Count; }
        }

        /// <summary>
        /// The button at <paramref name="index"/>.
        /// </summary>
        public EditorButtonBase this[int index]
        {
            get { return this.buttons[index]; }
        }

        /// <summary>
        /// Adds a button and returns its position.
        /// </summary>
        public int Add(EditorButtonBase button)
        {
            if (button == null)
            {
                throw new ArgumentNullException("button");
            }
            this.buttons.Add(button);
            button.Changed += this.Button_Changed;
            this.OnChanged();
            return this.buttons.Count - 1;
        }

        /// <summary>
        /// Enumerates the buttons in order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.buttons.GetEnumerator();
        }

        void Button_Changed(object sender, EventArgs e)
        {
            this.OnChanged();
        }

        void OnChanged()
        {
            EventHandler handler = this.Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
