namespace VELTEVIA.Data {
  /// <summary>
  /// Carries the old name, in Payee, and the new name of a renamed payee.
  /// </summary>
  public class PayeeRenamedEventArgs : PayeeEventArgs {
    private string newPayee;
    /// <summary>
    /// Gets or sets the new payee.
    /// </summary>
    /// <value>The new payee.</value>
    public string NewPayee {
      get { return newPayee; }
      set { newPayee = value; }
    }
    /// <summary>
    /// Initializes a new instance of the PayeeRenamedEventArgs class.
    /// </summary>
    /// <param name="oldPayee">The old payee.</param>
    /// <param name="newPayee">The new payee.</param>
    public PayeeRenamedEventArgs(string oldPayee, string newPayee) : base(oldPayee) {
      this.newPayee = newPayee;
    }
  }
}
