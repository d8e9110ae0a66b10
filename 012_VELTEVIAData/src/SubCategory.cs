/*
 * Models a subcategory tied to a master category, whose full name is "Master : Sub" and whose flow
 * type is read from the parent rather than stored. Renames and parent changes raise the dependent
 * FullName, SerializationName and Type notifications. Once the parent is set through
 * ParentCategory, a Name change on the parent is relayed as FullName. InflowSubCategory adds a
 * month offset that takes part in equality, and SubCategoryList looks subcategories up either by
 * full name or by bare name, both ignoring case.
 */
using System;
using System.ComponentModel;
using Pelberia.Utilities;

namespace VELTEVIA.Data
{
    [Serializable]
    public class SubCategory : PropertyChangedNotifier, ICategory, IComparable<SubCategory>, IComparable<string>, ICloneable
    {
        public new static class PropertyChangedNames
        {
            public const string Name = "Name";
            public const string FullName = "FullName";
            public const string SerializationName = "SerializationName";
            public const string Type = "Type";
            public const string ParentCategory = "ParentCategory";
            public const string Note = "Note";
        }

        string name;
        public string Name
        {
            get
            {
                return name;
            }
            // SerializationName follows Name only while no explicit serialization name is stored,
            // so its change is raised just in that case. FullName always depends on Name.
            set
            {
                if (AssignAndFireRef(ref name, value, PropertyChangedNames.Name))
                {
                    OnPropertyChanged(PropertyChangedNames.FullName);
                    if (serializationName == null)
                        OnPropertyChanged(PropertyChangedNames.SerializationName);
                }
            }
        }

        /// <summary>
        /// Needs a parent: with parent "Bills" and name "Rent" this returns "Bills : Rent".
        /// </summary>
        public string FullName
        {
            get
            {
                return MasterCategory.GetFullCategoryName(ParentCategory.Name, Name);
            }
        }

        string serializationName;

        /// <summary>
        /// When none was set, it falls back to the current FullName, so it follows renames of both
        /// this subcategory and its parent.
        /// </summary>
        public string SerializationName
        {
            get
            {
                if (serializationName == null)
                    return FullName;
                return serializationName;
            }
            set
            {
                AssignAndFireRef(ref serializationName, value, PropertyChangedNames.SerializationName);
            }
        }

        MasterCategory parentCategory;

        public MasterCategory ParentCategory
        {
            get { return parentCategory; }
            set
            {
                // The old type is read before assignment because Type comes from the parent. The
                // current parent must be non-null at this point, and so must the new value, which
                // is subscribed to below.
                CategoryType oldType = this.Type;
                MasterCategory oldCategory = parentCategory;

                if (AssignAndFireRef(ref parentCategory, value, PropertyChangedNames.ParentCategory))
                {
                    //Handle both events
                    if (this.Type != oldType)
                        OnPropertyChanged(PropertyChangedNames.Type, oldType);

                    // Moving the listener from the old parent to the new one means parent renames
                    // are relayed only from the current parent.
                    if (oldCategory != null)
                        oldCategory.PropertyChanged -= ParentCategory_PropertyChanged;

                    parentCategory.PropertyChanged += ParentCategory_PropertyChanged;
                    OnPropertyChanged(PropertyChangedNames.FullName);
                }
            }
        }

        string note;
        [Browsable(false)]
        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                AssignAndFireRef(ref note, value, PropertyChangedNames.Note);
            }
        }

        /// <summary>
        /// Only a Name change on the parent matters, since that alters FullName; other parent
        /// properties are ignored.
        /// </summary>
        void ParentCategory_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case MasterCategory.PropertyChangedNames.Name:
                    OnPropertyChanged(PropertyChangedNames.FullName);
                    break;
            }
        }
        #region ICategory Members

        public ICategory Self
        {
            get { return this; }
        }

        public CategoryType Type
        {
            get
            {
                return parentCategory.Type;
            }
        }

        #endregion
        public SubCategory(string name, MasterCategory parentCategory) : this(name, parentCategory, null)
        {
        }

        /// <summary>
        /// The parent is stored directly rather than through the ParentCategory setter. No listener
        /// on the parent is attached until ParentCategory is assigned, for example by
        /// MasterCategory's SubCategories setter.
        /// </summary>
        public SubCategory(string name, MasterCategory parentCategory, string serializationName)
        {
            //NOTE:If you change the name, you'll have to change the parent list manually (or have it detect the change)
            name = name.Trim();

            this.serializationName = serializationName;

            // The trimmed name is checked and stored, so surrounding spaces are dropped.
            // serializationName is stored exactly as given.
            if (!CategoryNameUtilities.IsNameValid(name))
                throw new ArgumentException("Invalid name: " + name);
            this.name = name;

            if (parentCategory == null)
                throw new ArgumentNullException("parentCategory");
            this.parentCategory = parentCategory;
        }


        /// <summary>
        /// Lets DBNull.Value be assigned to a SubCategory variable, turning it into null.
        /// </summary>
        public static implicit operator SubCategory(DBNull nullValue)
        {
            return null;
        }

        public override string ToString()
        {
            return FullName;
        }

        /// <summary>
        /// The exact-type test means an InflowSubCategory never equals a plain SubCategory.
        /// Otherwise, equal means the same full name ignoring case.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj.GetType().Equals(typeof(SubCategory)) == false)
                return false;
            SubCategory s = (SubCategory)obj;
            return 0 == this.CompareTo(s);
        }
        /// <summary>
        /// Hashes Name only, leaving the parent out.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        /// <summary>
        /// A null other sorts first (returns 1), and "Bills : Rent" and "bills : RENT" compare as
        /// 0.
        /// </summary>
        public int CompareTo(SubCategory other)
        {
            if (other == null)
                return 1;

            return String.Compare(this.FullName, other.FullName, true);
        }

        /// <summary>
        /// With other null, String.Compare returns a positive value for any non-null Name.
        /// </summary>
        public int CompareTo(string other)
        {
            //VELTEVIA's compare only looks at subcategory names, so I assume they don't differentiate
            //between categories with the same subcategory name.
            //The only reason I can think of for that is that this conflict created conflicts during import,
            //and this workaround has been in place ever since.
            return String.Compare(this.Name, other, true);
        }

        /// <summary>
        /// The clone keeps the same parent instance and the same subtype, carrying over the month
        /// offset for an inflow subcategory.
        /// </summary>
        public object Clone()
        {
            SubCategory clone;
            InflowSubCategory inflow = this as InflowSubCategory;
            if (inflow != null)
                clone = new InflowSubCategory(Name, ParentCategory, inflow.MonthOffset);
            else
                clone = new SubCategory(Name, ParentCategory);
            clone.Note = Note;
            // Reading SerializationName stores the fallback FullName explicitly, so the clone's
            // serialization name stays fixed at, say, "Bills : Rent" even if the clone is renamed
            // later.
            clone.SerializationName = SerializationName;
            return clone;
        }
    }

    [Serializable]
    public class InflowSubCategory : SubCategory
    {
        InflowMonthOffset m_monthOffset;
        public InflowMonthOffset MonthOffset
        {
            get
            {
                return m_monthOffset;
            }
        }

        public InflowSubCategory(string name, MasterCategory parentCategory, InflowMonthOffset monthOffset) : this(name, parentCategory, monthOffset, null)
        {
        }

        public InflowSubCategory(string name, MasterCategory parentCategory, InflowMonthOffset monthOffset, string serializationName) :
            base(name, parentCategory, serializationName)
        {
            m_monthOffset = monthOffset;
        }

        /// <summary>
        /// This will test to see if they are actually equal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj.GetType().Equals(typeof(InflowSubCategory)) == false)
                return false;
            InflowSubCategory s = (InflowSubCategory)obj;
            // Equal only for the exact InflowSubCategory type with the same month offset and the
            // same full name ignoring case.
            return m_monthOffset == s.m_monthOffset && 0 == this.CompareTo(s);

        }
    }

    #region VELTEVIA Subcategory List
    /// <summary>
    /// Represents a list of SubCategories.
    /// </summary>
    [Serializable]
    public class SubCategoryList : DataBindingUtilities.SearchableSortableBindingList<SubCategory>, ICloneable
    {
        public SubCategoryList()
        {
        }
        /// <summary>
        /// Matches by bare name only, ignoring case and parent, and returns the first match or
        /// null.
        /// </summary>
        public SubCategory Find(string categoryName)
        {
            int index = IndexOf(categoryName);
            if (index != -1)
                return this[index];
            return null;
        }

        public SubCategory this[string categoryName]
        {
            get
            {
                return Find(categoryName);
            }
        }

        /// <summary>
        /// Commits a new row.
        /// </summary>
        public override void EndNew(int itemIndex)
        {
            base.EndNew(itemIndex);
        }

        /// <summary>
        /// Linear scan that matches full names ignoring case; a null category never matches,
        /// because CompareTo returns 1 for it.
        /// </summary>
        public int IndexOf(SubCategory category)
        {
            for (int i = 0; i < base.Items.Count; i++)
            {
                SubCategory transaction = base.Items[i];
                if (transaction.CompareTo(category) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Matches on the bare subcategory name, so "rent" finds "Rent" under whichever master
        /// category comes first in the list.
        /// </summary>
        public int IndexOf(string categoryName)
        {
            for (int i = 0; i < base.Items.Count; i++)
            {
                SubCategory transaction = base.Items[i];
                if (transaction.CompareTo(categoryName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        #region ICloneable Members

        /// <summary>
        /// Each subcategory is cloned, but the clones still point at the original parent until they
        /// are re-parented, as MasterCategory.Clone does through its SubCategories setter.
        /// </summary>
        public object Clone()
        {
            SubCategoryList clone = new SubCategoryList();

            foreach (SubCategory cat in this)
            {
                clone.Add((SubCategory)cat.Clone());
            }
            return clone;
        }

        #endregion
    }

    #endregion
}
