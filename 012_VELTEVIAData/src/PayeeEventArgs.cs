using System;

namespace VELTEVIA.Data {
  /// <summary>
  /// Carries the name of the payee an event concerns.
  /// </summary>
  public class PayeeEventArgs : EventArgs {
    private string payee;
    public string Payee {
      get { return payee; }
      set { payee = value; }
    }
    /// <summary>
    /// Initializes a new instance of the PayeeEventArgs class.
    /// </summary>
    /// <param name="payee">The payee.</param>
    public PayeeEventArgs(string payee) {
      this.payee = payee;
    }
  }
}
