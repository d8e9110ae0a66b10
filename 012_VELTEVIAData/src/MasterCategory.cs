/*
 * Models a named top-level category with a flow type, a note, a deletable flag and an owned list
 * of subcategories, and raises property-change notifications through the base notifier. The
 * constructors and the post-deserialization step create the subcategory list with a ListChanged
 * hook, which re-raises SubCategories as a property change so that edits inside the list surface
 * on the category. Static helpers join and split the "Master : Sub" form of a full category name.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Windows.Forms;
using Pelberia.Utilities;

namespace VELTEVIA.Data
{
    [Serializable]
    public class MasterCategory : PropertyChangedNotifier, ICategory, IComparable<MasterCategory>, ICloneable
    {
        public new static class PropertyChangedNames
        {
            public const string Deletable = "Deletable";
            public const string Name = "Name";
            public const string SubCategories = "SubCategories";
            public const string Type = "Type";
            public const string Note = "Note";
        }

        /// <summary>
        /// Shared placeholder category of Outflow type. Through the two-argument constructor it is
        /// deletable and starts with an empty subcategory list.
        /// </summary>
        public static MasterCategory None = new MasterCategory("None", CategoryType.Outflow);

        /// <summary>
        /// Added in stream version 3, so older streams carry no value for it. The OnDeserializing
        /// handler presets it to true before fields are read, so those streams load as deletable,
        /// while newer streams overwrite it.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        bool m_deleteable;
        public bool Deletable
        {
            get
            {
                return m_deleteable;
            }
            set
            {
                AssignAndFireVal(ref m_deleteable, value, PropertyChangedNames.Deletable);
            }
        }

        string m_name;
        [OptionalField(VersionAdded = 2)]
        SubCategoryList m_subCategories;
        CategoryType m_type;


        public MasterCategory(string name, CategoryType type) : this(name, type, true)
        {
        }

        public MasterCategory(string name, CategoryType type, bool deleteable)
        {
            // Trim runs before the empty check, so a name of only spaces becomes "" and is
            // rejected. A null name fails at Trim before the check is reached.
            m_name = name.Trim();
            if (String.IsNullOrEmpty(m_name))
                throw new ArgumentException("Name cannot be empty", "name");

            m_type = type;
            m_deleteable = deleteable;
            CreateSubCategoryList();
        }

        /// <summary>
        /// Leaves name, type and note unset and deletable false; only the subcategory list is
        /// created.
        /// </summary>
        public MasterCategory()
        {
            CreateSubCategoryList();
        }

        public SubCategoryList SubCategories
        {
            get { return m_subCategories; }
            // Assigning a list re-parents every subcategory in it to this category, and in
            // SubCategory that moves its listener onto this category's PropertyChanged.
            protected set
            {
                m_subCategories = value;
                if (m_subCategories != null)
                {
                    foreach (SubCategory s in value)
                    {
                        s.ParentCategory = this;
                    }
                }
            }
        }

        string m_note;
        [Browsable(false)]
        public string Note
        {
            get
            {
                return m_note;
            }
            set
            {
                AssignAndFireRef(ref m_note, value, PropertyChangedNames.Note);
            }
        }




        #region ICategory Members

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                AssignAndFireRef(ref m_name, value, PropertyChangedNames.Name);
            }
        }

        public ICategory Self
        {
            get { return this; }
        }

        public CategoryType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                AssignAndFireRef(ref m_type, value, PropertyChangedNames.Type);
            }
        }

        #endregion
        /// <summary>
        /// Orders by Name ignoring case, so "rent" and "Rent" compare as 0. other must not be null,
        /// since its Name is read directly.
        /// </summary>
        public int CompareTo(MasterCategory other)
        {
            return String.Compare(Name, other.Name, true);
        }

        [OnDeserializing]
        protected void BeforeSerialization(StreamingContext context)
        {
            m_deleteable = true;
        }

        /// <summary>
        /// Deserialization does not run the constructors, and streams older than version 2 have no
        /// subcategory list. This step therefore creates an empty hooked list when the field is
        /// still null.
        /// </summary>
        [OnDeserialized]
        protected void AfterDeserialization(StreamingContext context)
        {
            CreateSubCategoryList();
        }

        void m_subCategories_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnPropertyChanged(PropertyChangedNames.SubCategories);
        }

        /// <summary>
        /// Creates and hooks a list only when the field is null; an existing list is kept as it is.
        /// </summary>
        private void CreateSubCategoryList()
        {
            if (m_subCategories == null)
            {
                m_subCategories = new SubCategoryList();
                m_subCategories.ListChanged += new ListChangedEventHandler(m_subCategories_ListChanged);
            }
        }

        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// No trimming or validation is done: "Bills" and "Rent" give "Bills : Rent", which
        /// GetNameComponents splits back only if neither part contains a colon.
        /// </summary>
        public static string GetFullCategoryName(string masterCategory, string subCategoryName)
        {
            return masterCategory + " : " + subCategoryName;
        }

        /// <summary>
        /// This will break a category name ("Immidiate Obligations:Rent") and return the master category name and the subcategory name
        /// </summary>
        /// <param name="fullCategoryName"></param>
        /// <param name="masterCategoryName"></param>
        /// <param name="subCategoryName"></param>
        public static bool GetNameComponents(string fullCategoryName, out string masterCategoryName, out string subCategoryName)
        {
            masterCategoryName = null;
            subCategoryName = null;

            if (!String.IsNullOrEmpty(fullCategoryName))
            {
                // Requires exactly one colon. "Bills : Rent" yields "Bills" and "Rent" after
                // trimming, while "A:B:C" or "Rent" return false with both outputs left null.
                string[] stringComponents = fullCategoryName.Split(':');
                if (stringComponents.Length != 2)
                    return false;
                masterCategoryName = stringComponents[0].Trim();
                subCategoryName = stringComponents[1].Trim();
                return true;
            }
            return false;
        }

        #region ICloneable Members

        public object Clone()
        {
            MasterCategory clone = new MasterCategory(Name, Type, Deletable);
            clone.Note = Note;
            // The cloned list's subcategories are re-parented to the clone by the SubCategories
            // setter, so they no longer point at this category.
            if (SubCategories == null)
                clone.SubCategories = null;
            else
                clone.SubCategories = (SubCategoryList)SubCategories.Clone();
            return clone;
        }

        #endregion
    }
}
