// NativeAccessor1_0 calls the category type of a saved master category CategoryType1.
global using CategoryType1 = VELTEVIA.DataAccess.NativeModule.MasterCategoryTypeCategoryType;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using VELTEVIA.Data;
//
// The rest of the file-format classes of the native ".veltevia" file, beside VELTEVIAData1.cs.
//


namespace VELTEVIA.DataAccess.NativeModule
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	public class VELTEVIAData1Budget
	{

		private AccountType[] accountsField;

		private MasterCategoryType[] categoriesField;

		private VELTEVIAData1BudgetMonthlyBudget[] monthlyBudgetsField;

		private TransactionType[] transactionsField;

		private ScheduledTransactionType[] scheduledTransactionsField;

		private AccountMappingType[] accountMappingsField;

		private PayeeRuleType[] payeeRulesField;

		private string activeAccountField;

		/// <remarks/>
		[XmlArrayItem("Account", IsNullable = false)]
		public AccountType[] Accounts
		{
			get
			{
				return this.accountsField;
			}
			set
			{
				this.accountsField = value;
			}
		}

		/// <remarks/>
		[XmlArrayItem("MasterCategory", IsNullable = false)]
		public MasterCategoryType[] Categories
		{
			get
			{
				return this.categoriesField;
			}
			set
			{
				this.categoriesField = value;
			}
		}

		/// <remarks/>
		[XmlArrayItem("MonthlyBudget", IsNullable = false)]
		public VELTEVIAData1BudgetMonthlyBudget[] MonthlyBudgets
		{
			get
			{
				return this.monthlyBudgetsField;
			}
			set
			{
				this.monthlyBudgetsField = value;
			}
		}

		/// <remarks/>
		[XmlArrayItem("Transaction", IsNullable = false)]
		public TransactionType[] Transactions
		{
			get
			{
				return this.transactionsField;
			}
			set
			{
				this.transactionsField = value;
			}
		}

		/// <remarks/>
		[XmlArrayItem("ScheduledTransaction", IsNullable = false)]
		public ScheduledTransactionType[] ScheduledTransactions
		{
			get
			{
				return this.scheduledTransactionsField;
			}
			set
			{
				this.scheduledTransactionsField = value;
			}
		}

		/// <remarks/>
		[XmlArrayItem("AccountMapping", IsNullable = false)]
		public AccountMappingType[] AccountMappings
		{
			get
			{
				return this.accountMappingsField;
			}
			set
			{
				this.accountMappingsField = value;
			}
		}

		/// <remarks/>
		[XmlArrayItem("PayeeRule", IsNullable = false)]
		public PayeeRuleType[] PayeeRules
		{
			get
			{
				return this.payeeRulesField;
			}
			set
			{
				this.payeeRulesField = value;
			}
		}

		/// <remarks/>
		public string ActiveAccount
		{
			get
			{
				return this.activeAccountField;
			}
			set
			{
				this.activeAccountField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	public class VELTEVIAData1DefaultCategories
	{

		private MasterCategoryType[] categoriesField;

		/// <remarks/>
		[XmlArrayItem("MasterCategory", IsNullable = false)]
		public MasterCategoryType[] Categories
		{
			get
			{
				return this.categoriesField;
			}
			set
			{
				this.categoriesField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	public class VELTEVIAData1DefaultAccounts
	{

		private AccountType[] accountsField;

		/// <remarks/>
		[XmlArrayItem("Account", IsNullable = false)]
		public AccountType[] Accounts
		{
			get
			{
				return this.accountsField;
			}
			set
			{
				this.accountsField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[XmlInclude(typeof(ScheduledTransactionType))]
	public class TransactionType : MatchableTransactionType
	{

		private MatchableTransactionType[] matchedTransactionsField;

		public TransactionType()
		{
		}
		public TransactionType(Transaction referenceTransaction, DataPackage package)
			: base(null, referenceTransaction, package)
		{
			// The bank entry and the user entry the transaction was matched from, in that order.
			if (referenceTransaction.HasMatchedTransactions)
			{
				this.MatchedTransactions = new MatchableTransactionType[referenceTransaction.MatchedTransactions.Count];
				for (int i = 0; i < this.MatchedTransactions.Length; i++)
				{
					MatchableTransaction matchedTransaction = referenceTransaction.MatchedTransactions[i];
					this.MatchedTransactions[i] = new MatchableTransactionType(referenceTransaction, matchedTransaction, package);
				}
			}
		}

		/// <remarks/>
		[XmlArrayItem("MatchedTransaction", IsNullable = false)]
		public MatchableTransactionType[] MatchedTransactions
		{
			get
			{
				return this.matchedTransactionsField;
			}
			set
			{
				this.matchedTransactionsField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class ScheduledTransactionType : TransactionType
	{

		private ScheduledTransactionTypeFrequency frequencyField;

		private int twiceAMonthStartDayField;

		public ScheduledTransactionType()
		{
		}
		public ScheduledTransactionType(ScheduledTransaction referenceTransaction, DataPackage package)
			: base(referenceTransaction, package)
		{
			this.FrequencyAsRealEnum = referenceTransaction.Frequency;
			this.TwiceAMonthStartDay = referenceTransaction.TwiceAMonthStartDay;
		}

		[XmlIgnore()]
		public ScheduledTransactionFrequency FrequencyAsRealEnum
		{
			get
			{
				string s = this.Frequency.ToString();
				int lastIndex = s.LastIndexOf('.');
				s = s.Substring(lastIndex + 1);
				return (ScheduledTransactionFrequency) Enum.Parse(typeof (ScheduledTransactionFrequency), s);
			}
			set
			{
				string s = value.ToString();
				int lastIndex = s.LastIndexOf('.');
				s = s.Substring(lastIndex + 1);
				this.Frequency = (ScheduledTransactionTypeFrequency) Enum.Parse(typeof (ScheduledTransactionTypeFrequency), s);
			}
		}

		/// <remarks/>
		public ScheduledTransactionTypeFrequency Frequency
		{
			get
			{
				return this.frequencyField;
			}
			set
			{
				this.frequencyField = value;
			}
		}

		/// <remarks/>
		public int TwiceAMonthStartDay
		{
			get
			{
				return this.twiceAMonthStartDayField;
			}
			set
			{
				this.twiceAMonthStartDayField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class SubTransactionType
	{

		private decimal amountField;

		private string categoryField;

		private string memoField;

		private string targetAccountField;

		private string transferKeyField;

		public SubTransactionType()
		{
		}
		public SubTransactionType(SubTransaction referenceSubTransaction, DataPackage package, bool isMatchedTransaction)
		{
			// One amount is kept, read back on the parent's side: the inflow side when the parent
			// has an inflow, otherwise the outflow side. A part going the other way is negative.
			BaseTransaction parentTransaction = referenceSubTransaction.ParentTransaction;
			if (parentTransaction != null && parentTransaction.Inflow != 0)
			{
				this.Amount = referenceSubTransaction.Inflow - referenceSubTransaction.Outflow;
			}
			else
			{
				this.Amount = referenceSubTransaction.Outflow - referenceSubTransaction.Inflow;
			}
			this.Category = VELTEVIADataUtilities.GetCategoryString(referenceSubTransaction);
			this.Memo = referenceSubTransaction.Memo;
			if (referenceSubTransaction.TargetAccount != null)
			{
				this.TargetAccount = referenceSubTransaction.TargetAccount.Name;
			}
			// Matched transactions are copies and never hold the link to the other side.
			if (!isMatchedTransaction && referenceSubTransaction.IsExistingTransfer)
			{
				this.TransferKey = MatchableTransactionType.GetTransferKey(referenceSubTransaction, package.Transactions);
			}
		}

		/// <remarks/>
		public decimal Amount
		{
			get
			{
				return this.amountField;
			}
			set
			{
				this.amountField = value;
			}
		}

		/// <remarks/>
		public string Category
		{
			get
			{
				return this.categoryField;
			}
			set
			{
				this.categoryField = value;
			}
		}

		/// <remarks/>
		public string Memo
		{
			get
			{
				return this.memoField;
			}
			set
			{
				this.memoField = value;
			}
		}

		/// <remarks/>
		public string TargetAccount
		{
			get
			{
				return this.targetAccountField;
			}
			set
			{
				this.targetAccountField = value;
			}
		}

		/// <remarks/>
		public string TransferKey
		{
			get
			{
				return this.transferKeyField;
			}
			set
			{
				this.transferKeyField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class PayeeRuleType
	{

		private string payeeField;

		private PayeeRuleTypeAutofill autofillField;

		private ConditionType[] importRulesField;

		private bool enabledField;

		public PayeeRuleType()
		{
			this.enabledField = true;
		}
		public PayeeRuleType(Payee referencePayee)
		{
			this.Payee = referencePayee.Name;
			this.Enabled = referencePayee.Enabled;
			this.Autofill = new PayeeRuleTypeAutofill(referencePayee.FillData);
			if (referencePayee.RenameConditions.Count > 0)
			{
				this.ImportRules = new ConditionType[referencePayee.RenameConditions.Count];
				for (int i = 0; i < this.ImportRules.Length; i++)
				{
					this.ImportRules[i] = new ConditionType(referencePayee.RenameConditions[i]);
				}
			}
		}

		/// <remarks/>
		public string Payee
		{
			get
			{
				return this.payeeField;
			}
			set
			{
				this.payeeField = value;
			}
		}

		/// <remarks/>
		public PayeeRuleTypeAutofill Autofill
		{
			get
			{
				return this.autofillField;
			}
			set
			{
				this.autofillField = value;
			}
		}

		/// <remarks/>
		[XmlArrayItem("Condition", IsNullable = false)]
		public ConditionType[] ImportRules
		{
			get
			{
				return this.importRulesField;
			}
			set
			{
				this.importRulesField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute()]
		[DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				return this.enabledField;
			}
			set
			{
				this.enabledField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	public class PayeeRuleTypeAutofill
	{

		private string memoField;

		private decimal inflowField;

		private decimal outflowField;

		private string categoryField;

		public PayeeRuleTypeAutofill()
		{
		}
		public PayeeRuleTypeAutofill(AutoFillData referenceFillData)
		{
			this.Memo = referenceFillData.Memo;
			this.Inflow = referenceFillData.Inflow;
			this.Outflow = referenceFillData.Outflow;
			this.Category = VELTEVIADataUtilities.GetCategoryString(referenceFillData.Category);
		}

		/// <remarks/>
		public string Memo
		{
			get
			{
				return this.memoField;
			}
			set
			{
				this.memoField = value;
			}
		}

		/// <remarks/>
		public decimal Inflow
		{
			get
			{
				return this.inflowField;
			}
			set
			{
				this.inflowField = value;
			}
		}

		/// <remarks/>
		public decimal Outflow
		{
			get
			{
				return this.outflowField;
			}
			set
			{
				this.outflowField = value;
			}
		}

		/// <remarks/>
		public string Category
		{
			get
			{
				return this.categoryField;
			}
			set
			{
				this.categoryField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class ConditionType
	{

		private ConditionTypeOperator operatorField;

		private string operandField;

		public ConditionType()
		{
		}
		public ConditionType(StringCondition referenceCondition)
		{
			this.OperatorTranslated = referenceCondition.StringOperator;
			this.Operand = referenceCondition.Operand;
		}

		[XmlIgnore()]
		public StringOperator OperatorTranslated
		{
			get
			{
				string s = this.Operator.ToString();
				int lastIndex = s.LastIndexOf('.');
				s = s.Substring(lastIndex + 1);
				return (StringOperator) Enum.Parse(typeof (StringOperator), s);
			}
			set
			{
				string s = value.ToString();
				int lastIndex = s.LastIndexOf('.');
				s = s.Substring(lastIndex + 1);
				this.Operator = (ConditionTypeOperator) Enum.Parse(typeof (ConditionTypeOperator), s);
			}
		}

		/// <remarks/>
		[XmlAttribute()]
		public ConditionTypeOperator Operator
		{
			get
			{
				return this.operatorField;
			}
			set
			{
				this.operatorField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute()]
		public string Operand
		{
			get
			{
				return this.operandField;
			}
			set
			{
				this.operandField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[XmlType(AnonymousType = true)]
	public enum MasterCategoryTypeCategoryType
	{

		/// <remarks/>
		Inflow,

		/// <remarks/>
		Outflow,

		/// <remarks>The loader's name for the inflow master category, which every budget already holds.</remarks>
		Debt = Inflow,
	}

	// The enums below are converted by name to and from the program's enums (ClearedStatus,
	// TransactionSource, TransactionFlag, ScheduledTransactionFrequency, StringOperator), so they
	// carry every name of those enums, their other names included. Each name has its own value,
	// because XmlSerializer needs one value for each name.

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[XmlType(AnonymousType = true)]
	public enum MatchableTransactionTypeCleared
	{

		/// <remarks/>
		Uncleared,

		/// <remarks/>
		Cleared,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[XmlType(AnonymousType = true)]
	public enum MatchableTransactionTypeSource
	{

		/// <remarks/>
		UserEntered,

		/// <remarks/>
		Imported,

		/// <remarks/>
		Manual,

		/// <remarks/>
		Import,

		/// <remarks/>
		Downloaded,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	public enum Flag
	{

		/// <remarks/>
		None,

		/// <remarks/>
		Red,

		/// <remarks/>
		Blue,

		/// <remarks/>
		Yellow,

		/// <remarks/>
		Green,

		/// <remarks/>
		Purple,

		/// <remarks/>
		Orange,

		/// <remarks/>
		Max,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[XmlType(AnonymousType = true)]
	public enum ScheduledTransactionTypeFrequency
	{

		/// <remarks/>
		Daily,

		/// <remarks/>
		Weekly,

		/// <remarks/>
		EveryOtherWeek,

		/// <remarks/>
		TwiceAMonth,

		/// <remarks/>
		Every4Weeks,

		/// <remarks/>
		Monthly,

		/// <remarks/>
		EveryOtherMonth,

		/// <remarks/>
		Every3Months,

		/// <remarks/>
		Every4Months,

		/// <remarks/>
		TwiceAYear,

		/// <remarks/>
		Yearly,

		/// <remarks/>
		EveryOtherYear,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[Serializable()]
	[XmlType(AnonymousType = true)]
	public enum ConditionTypeOperator
	{

		/// <remarks/>
		Contains,

		/// <remarks/>
		Is,

		/// <remarks/>
		StartsWith,

		/// <remarks/>
		EndsWith,
	}
}
