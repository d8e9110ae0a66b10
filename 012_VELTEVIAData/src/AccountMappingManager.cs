/*
 * Maps native account identifiers to accounts of one AccountList and drops mappings whose target
 * leaves that list. The constructor subscribes to the list's ListChanged. On Reset or ItemDeleted
 * it removes each entry whose account the list no longer contains, while adds leave the map
 * unchanged. Lookups scan the dictionary, so FindTargetAccount returns the first key, in
 * enumeration order, whose MatchesAccount accepts the given fid and account ID, or null if none
 * does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace VELTEVIA.Data {
	public class AccountMappingManager {
		Dictionary<NativeAccountID, Account> accountMap;
		AccountList parentList;
		public AccountMappingManager(AccountList parentList) {
			accountMap = new Dictionary<NativeAccountID, Account>();
			this.parentList = parentList;
			this.parentList.ListChanged += parentList_ListChanged;
		}

		void parentList_ListChanged(object sender, ListChangedEventArgs e) {
			switch (e.ListChangedType) {
				case ListChangedType.Reset:
				case ListChangedType.ItemDeleted:
					RefreshMappingsBasedOnParent();
					break;
			}
		}

		public IList<KeyValuePair<NativeAccountID, Account>> GetAllMappings() {
			return GetAllMappingsTargetingAccount(null);
		}

		/// <summary>
		/// A null account returns every mapping.
		/// </summary>
		public IList<KeyValuePair<NativeAccountID, Account>> GetAllMappingsTargetingAccount(Account account) {
			List<KeyValuePair<NativeAccountID, Account>> retval = new List<KeyValuePair<NativeAccountID, Account>>();
			if (accountMap.Count > 0) {
				foreach (KeyValuePair<NativeAccountID, Account> pair in accountMap) {
					if (account == null || pair.Value == account) retval.Add(pair);
				}
			}
			return retval;
		}
		public Account FindTargetAccount(string fid, string acctID) {
			foreach (var kvp in accountMap) {
				var nativeID = kvp.Key;
				if (nativeID.MatchesAccount(fid, acctID)) return kvp.Value;
			}
			return null;
		}
		public void MapAccount(NativeAccountID nativeAccountID, Account targetAccount) {
			// Indexer assignment replaces any existing target for the same ID instead of throwing.
			accountMap[nativeAccountID] = targetAccount;
		}

		public void RemoveMapping(NativeAccountID nativeAccountID) {
			accountMap.Remove(nativeAccountID);
		}

		private void RefreshMappingsBasedOnParent() {
			// Keys are collected first because removing entries from a Dictionary while
			// enumerating it throws.
			var invalidIDs = new List<NativeAccountID>();
			foreach (var mapping in accountMap) {
				if (parentList.Contains(mapping.Value) == false) invalidIDs.Add(mapping.Key);
			}
			foreach (var invalidID in invalidIDs) {
				accountMap.Remove(invalidID);
			}
		}
	}

}
