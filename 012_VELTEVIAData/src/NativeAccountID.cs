using System;
using Pelberia.Utilities;
using Pelberia.Utilities.Crypto;

namespace VELTEVIA.Data
{
    /// <summary>
    /// This class exists as a more secure and leaks-info-less mechanism for uniquely
    /// identifying an account based on its various IDs.
    /// 
    /// This class hashes the ID when created, and only keeps the last four characters
    /// around for human consumption. This limits the chances for leaking AccountID info,
    /// but still provides a measure of safety so we don't create duplicate accounts.
    /// </summary>
    public class NativeAccountID
    {
        private string fid;
        private string shortenedAccountID;
        private string accountIDHash;
        private string accountIdSalt;



        /// <summary>
        /// The financial institution ID provided by the OFX file
        /// </summary>
        public string FinancialInstitutionID
        {
            get { return fid; }
            protected set { fid = value; }
        }

        /// <summary>
        /// The last four characters of the account ID from the bank.
        /// For example, if the account ID is "1234123", this will be "4123".
        /// </summary>
        public string ShortenedAccountID
        {
            get { return shortenedAccountID; }
            protected set { shortenedAccountID = value; }
        }


        /// <summary>
        /// Returns the ShortenedAccountID with number placed in front of it so it's easier to read.
        /// </summary>
        public string PrintFriendlyShortenedAccountID
        {
            get { return "**********" + ShortenedAccountID; }
        }


        /// <summary>
        /// The hash of the account ID
        /// </summary>
        public string AccountIDHash
        {
            get { return accountIDHash; }
        }

        /// <summary>
        /// The salt used to protect the hash of the account ID
        /// </summary>
        public string AccountIDSalt
        {
            get { return accountIdSalt; }
        }

        /// <summary>
        /// Compares an unsecured fid and accountID to this secure account ID.
        /// 
        /// This is by design the only way to compare the internals of this class.
        /// 
        /// </summary>
        public bool MatchesAccount(string fid, string accountID)
        {
            // The stored salt is reused so the same account ID yields the same hash; a new salt
            // would never match.
            NativeAccountID secureID = NativeAccountID.CreateFromFullValues(fid, accountID, AccountIDSalt);
            return this.Equals(secureID);
        }

        /// <summary>
        /// Create a NativeAccountID based on already known values
        /// </summary>
        public static NativeAccountID CreateFromSecureValues(string fid,
            string shortenedAccountID, string accountIDHash, string accountIdSalt)
        {
            return new NativeAccountID(fid, shortenedAccountID,accountIDHash, accountIdSalt);

        }



        /// <summary>
        /// Create a NativeAccountID from a FID and AccountID. The AccountIDSalt will be created
        /// randomly.
        /// </summary>
        public static NativeAccountID CreateFromFullValues(string fid, string accountID)
        {
            // Each call gets a new random salt, so two IDs made this way from the same account are
            // not equal.
            return CreateFromFullValues(fid, accountID, HashUtilities.CreateSalt(32));
        }


        /// <summary>
        /// Create a NativeAccountID from a FID, an account ID, and a salt.
        /// </summary>
        public static NativeAccountID CreateFromFullValues(string fid, string accountID, string accountIdSalt)
        {
            // An empty account ID throws, since nothing would be left to hash or shorten.
            if (string.IsNullOrEmpty(accountID))
                throw new ArgumentNullException("accountID");

            string accountIDHash = HashUtilities.HashString(accountID, accountIdSalt);

            // At most the last four characters are kept in clear; "1234123" gives "4123".
            string shortenedAccountID = StringUtilities.GetLastNCharacters(accountID, 4);

            return new NativeAccountID(fid, shortenedAccountID, accountIDHash, accountIdSalt);
        }




       /// <summary>
        /// Private constructor when you already have hashed account numbers and salts
       /// </summary>
        private NativeAccountID(string fid, string shortenedAccountID, string accountIDHash, string accountIdSalt)
        {
            this.fid = fid;
            this.shortenedAccountID = shortenedAccountID;
            this.accountIDHash = accountIDHash;
            this.accountIdSalt = accountIdSalt;
        }




        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact type check, so an instance of a subclass never equals a NativeAccountID.
            if (!obj.GetType().Equals(typeof(NativeAccountID)))
            {
                return false;
            }
            NativeAccountID other = (NativeAccountID)obj;
            

            // The shortened ID is not compared; identity rests on FID, hash and salt.
            return
                this.fid == other.fid &&
                this.accountIDHash == other.accountIDHash &&
                this.accountIdSalt == other.accountIdSalt;
        }

        public override int GetHashCode()
        {
            return
            Misc.GetHashCode(this.fid)^
            Misc.GetHashCode(this.accountIDHash) ^
            Misc.GetHashCode(this.accountIdSalt);
        }

         
    }
}
