/*
 * Holds what one account section of an OFX response yields: fid, account ID, account type and
 * statement end date, each pulled out by tag name. It also keeps the raw file data, the account
 * category, and a target account that the caller sets later.
 */
using VELTEVIA.Data;
using VELTEVIA.DataAccess;

namespace VELTEVIA.DataAccess.NativeModule
{
    public class OFXAccountInfo
    {
		#region Private


        readonly string fid;
        readonly string filedata;
        readonly OfxAcctType ofxAcctType;
        readonly string acctid;
        readonly string accttype;
        readonly string dtend;
		Account targetAccount;

        #endregion

        #region Public

        public OFXAccountInfo(string response, string fid, string filedata, OfxAcctType ofxAcctType)
		{
			this.filedata = filedata;
			this.ofxAcctType = ofxAcctType;

            if (string.IsNullOrEmpty(fid))
            {
                //Very old YMBII .ofx messages did not include them, so we have to fix it for them:
                this.fid = OFXImporter.GetTagValue(response, "<BANKID>");
            }
            else
            {
                this.fid = fid;
            }
			// Each field keeps whatever GetTagValue returns for its tag; nothing is parsed or
			// validated here.
			acctid = OFXImporter.GetTagValue(response, "<ACCTID>");
			accttype = OFXImporter.GetTagValue(response, "<ACCTTYPE>");
			dtend = OFXImporter.GetTagValue(response, "<DTEND>");
		}

		public Account TargetAccount
		{
			get
			{
				return targetAccount;
			}
			set
			{
				targetAccount = value;
			}
		}

		public string Acctid
		{
			get { return acctid; }
		}

		public string Accttype
		{
			get { return accttype; }
		}

		public string Dtend
		{
			get { return dtend; }
		}

		public string Fid
		{
			get { return fid; }
		}

		public string Filedata
		{
			get { return filedata; }
		}

		public OfxAcctType OfxAcctType
		{
			get { return ofxAcctType; }
		}

		/// <summary>
		/// Gives a display label for the account type. Any value other than Bank, CC and InvStmt
		/// falls back to "Bank".
		/// </summary>
		public string ofxAcctclass
		{
			get
			{
				switch (ofxAcctType)
				{
					case OfxAcctType.Bank:
						return "Bank";
					case OfxAcctType.CC:
						return "Credit Card";
					case OfxAcctType.InvStmt:
						return "Investment Account";
					default:
						return "Bank";
				}
			}
		}
		#endregion

	}
}
