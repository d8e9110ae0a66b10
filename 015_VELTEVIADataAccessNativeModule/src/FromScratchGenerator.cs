/*
 * Builds a new data package from default category data in an XML file, hiding the unassigned
 * account and starting monthly budgets. It also offers a static reader that adds default accounts
 * from a second XML file. Both readers load their file through one shared helper, which resolves
 * the path, checks that the file exists and deserializes it into VELTEVIAData1.
 */
using System;
using VELTEVIA.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using VELTEVIA.Common;
using Pelberia.Utilities;

namespace VELTEVIA.DataAccess.NativeModule
{
    public class FromScratchGenerator : IDataCreator
    {
        #region SaveFileExtension property
        public string SaveFileExtension
        {
            // Returning null means this creator has no file extension of its own.
            get { return null; }
        }
        #endregion

        #region Create method
        public DataPackage Create(DateTime startDate, BaseSettingsService settingsService)
        {
            // Everything set up between BeginInit and EndInit happens while the package is in its
            // initialization phase.
            DataPackage package = new DataPackage(settingsService);
            package.BeginInit();

            package.MasterCategories.Assign(ReadDefaultCategories());
            package.Accounts.Unassigned.Hidden = true;

            // The budget for the month that holds startDate is added first. For example, a start
            // date of 17 March gives the 1 March budget.
            DateTime thisMonth = DateTimeUtilities.GetFirstOfMonth(startDate);
            package.MonthlyBudgets.AddNew(thisMonth);

            //Create a year of monthly budgets starting with next month.
            DateTime nextMonth = DateTimeUtilities.GetFirstOfMonth(DateTime.Today).AddMonths(12);
            package.MonthlyBudgets.GetOrCreate(nextMonth);

            package.EndInit();
            return package;
        }
        #endregion

        #region ReadDefaultAccounts 
        public static AccountList ReadDefaultAccounts(DataPackage package)
        {
            VELTEVIAData1 data = getData("DefaultAccounts.xml");

            AccountType[] accounts = (data.Item as VELTEVIAData1DefaultAccounts).Accounts;
            AccountList list = package.Accounts;
            foreach (AccountType at in accounts)
            {
                // Each default account is built on the package's transaction list and added to the
                // package's own account list, which is also the list returned.
                Account account = new Account(package.Transactions, at.Name, at.StartDate, false);
                list.Add(account);
            }
            // With more than one account, the second becomes active; otherwise the first does.
            if (list.Count > 1)
            {
                list.ActiveAccount = list[1];
            }
            else
            {
                list.ActiveAccount = list[0];
            }
            return list;
        }
        #endregion

        private static VELTEVIAData1 getData(string path)
        {
            VELTEVIAData1 data;
            // A relative name is resolved against the process's current directory.
            string fullpath = Path.GetFullPath(path);
            if (FileUtilities.SafeFileExists(fullpath) == false)
            {
                throw new FileNotFoundException("Could not find: " + fullpath);
            }
            else
            {
                XmlSerializer s = new XmlSerializer(typeof(VELTEVIAData1));
                using (FileStream stream = File.Open(fullpath, FileMode.Open, FileAccess.Read))
                using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    data = (VELTEVIAData1)s.Deserialize(reader);
                }
            }
            return data;
        }

        #region ReadDefaultCategories
        public static MasterCategoryList ReadDefaultCategories()
        {
            VELTEVIAData1 data = getData("DefaultCategories.xml");

            MasterCategoryType[] categories = (data.Item as VELTEVIAData1DefaultCategories).Categories;
            MasterCategoryList list = new MasterCategoryList();
            foreach (MasterCategoryType mct in categories)
            {
                // The XML category type is converted to CategoryType by member name, so the two
                // enums must share names.
                MasterCategory current = new MasterCategory(mct.Name, (CategoryType)(System.Enum.Parse(typeof(CategoryType), mct.CategoryType.ToString())), mct.Deletable);
                list.Add(current);

                // A master category with no subcategory entries is added with an empty subcategory
                // list.
                if (mct.SubCategory != null)
                {
                    foreach (SubCategoryType sc in mct.SubCategory)
                    {
                        current.SubCategories.Add(new SubCategory(sc.Name, current));
                    }
                }
            }
            return list;
        }
        #endregion
    }
}
