using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace VELTEVIA.Data {
  /// <summary>
  /// Single shared instance. Sorts null first, then transfer payees, then the rest, each group by
  /// name ignoring case.
  /// </summary>
  public class PayeeComparerTransfersFirst : IComparer<Payee> {
    private static PayeeComparerTransfersFirst s_instance = new PayeeComparerTransfersFirst();
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static PayeeComparerTransfersFirst Instance {
      get { return s_instance; }
    }
    private PayeeComparerTransfersFirst() {
    }
    #region IComparer<Payee> Members

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is
        /// less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        /// Value
        /// Condition
        /// Less than zero x is less than y.
        /// Zero x equals y.
        /// Greater than zero x is greater than y.
        /// </returns>
    public int Compare(Payee x, Payee y) {
      if(x == null && y == null) {
        return 0;
      } else if(x == null && y != null) {
        return -1;
      } else if(x != null && y == null) {
        return 1;
      }
      // A transfer sorts before any non-transfer with a name. A non-transfer with an empty name
      // still sorts first.
      if (TransferUtilities.IsTransferPayee(x.Name)) {
        if (!TransferUtilities.IsTransferPayee(y.Name)) {
            return String.IsNullOrEmpty(y.Name) ? 1 : -1;
        }
        // Both are transfers, so they are ordered by name alone.
        return String.Compare(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase);
      }
      if (TransferUtilities.IsTransferPayee(y.Name)) {
            return String.IsNullOrEmpty(x.Name) ? -1 : 1;
      }
        
      return String.Compare(((Payee)(x)).Name, ((Payee)(y)).Name, StringComparison.InvariantCultureIgnoreCase);
    }

        #endregion
  }
  /// <summary>
  /// Single shared instance. Sorts null first, then by name ignoring case, so names that differ
  /// only in case compare equal.
  /// </summary>
  public class StandardPayeeComparer : IComparer<Payee> {
    private static StandardPayeeComparer s_instance = new StandardPayeeComparer();
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static StandardPayeeComparer Instance {
      get { return s_instance; }
    }

    private StandardPayeeComparer() {
    }
    #region IComparer<Payee> Members

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is
        /// less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        /// Value
        /// Condition
        /// Less than zero x is less than y.
        /// Zero x equals y.
        /// Greater than zero x is greater than y.
        /// </returns>
        public int Compare(Payee x, Payee y) {
            if (x == null && y == null) {
                return 0;
            } else if (x == null && y != null) {
                return -1;
            } else if (x != null && y == null) {
                return 1;
            }
            return String.Compare(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion
  }
}
