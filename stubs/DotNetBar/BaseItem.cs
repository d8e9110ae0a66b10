// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// An item of a <see cref="SubItemsCollection"/> (e.g. a <see cref="NavigationPane"/>
    /// button). A change of <see cref="Text"/>, <see cref="Enabled"/> or <see cref="Visible"/> is
    /// passed on to the control that shows the item.
    /// </summary>
    public class BaseItem
    {
        private string text = string.Empty;
        private bool enabled = true;
        private bool visible = true;

        /// <summary>The item's name.</summary>
        public string Name { get; set; }

        /// <summary>The text shown on the item.</summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                OnItemChanged();
            }
        }

        /// <summary>Whether the item can be pressed; true until set.</summary>
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
                OnItemChanged();
            }
        }

        /// <summary>Whether the item is shown; true until set.</summary>
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
                OnItemChanged();
            }
        }

        /// <summary>The collection the item is in, or null.</summary>
        internal SubItemsCollection Container { get; set; }

        /// <summary>Tells the collection (and so the showing control) that the item changed.</summary>
        internal void OnItemChanged()
        {
            if (Container != null)
            {
                Container.OnItemChanged(this);
            }
        }
    }
}
