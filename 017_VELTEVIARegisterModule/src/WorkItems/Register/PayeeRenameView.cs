/*
 * Shows a modal dialog that renames a transaction's payee across the data package. The constructor
 * fills an editable combo box with the package's sorted payee names, then puts the transaction's
 * payee in both the read-only current-name box and the combo box. On Rename, buttonOK_Click checks
 * that the name changed, runs the shared validity check and confirmation, and only then renames
 * and sets DialogResult to OK, which ShowDialog turns into true.
 */
using VELTEVIA.Common.Forms;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using VELTEVIA.Data;

  public class PayeeRenameView : EnhancedToolWindow
  {
    /// <summary>
    /// Supplies the old name: its Payee fills the current-name box and is read again when the
    /// rename runs.
    /// </summary>
    private Transaction transaction;

    /// <summary>
    /// Provides both the payee list for the drop-down and the payee manager that performs the
    /// rename.
    /// </summary>
    private DataPackage package;

    private string lastText;
    private global::System.Windows.Forms.Label labelTitle;
    private global::Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
    private global::System.Windows.Forms.Label labelStartdate;
    private global::System.Windows.Forms.Label labelName;
    private global::System.Windows.Forms.TextBox textBoxCurrentName;
    private global::System.Windows.Forms.Button buttonOK;
    private global::System.Windows.Forms.Button buttonCancel;
    private global::System.Windows.Forms.Panel panel1;
    private global::System.Windows.Forms.Label labelInstructions;
    private global::System.Windows.Forms.TextBox textBoxNewName;
    private ComboBoxCaseInsensitive comboBox1;

    /// <summary>
    /// Backed by the read-only text box, so it reads back whatever name the constructor put there.
    /// </summary>
    public string OriginalPayee
    {
      get { return this.textBoxCurrentName.Text; }
      protected set { this.textBoxCurrentName.Text = value; }
    }

    /// <summary>
    /// Reads the combo box text, so a typed name that is not in the list also counts as the new
    /// payee.
    /// </summary>
    public string NewPayee
    {
      get { return this.comboBox1.Text; }
      protected set { this.comboBox1.Text = value; }
    }

    public PayeeRenameView(Transaction transaction, DataPackage package)
    {
      this.InitializeComponent();

      this.transaction = transaction;
      this.package = package;

      this.comboBox1.TextChanged += new System.EventHandler(comboBox1_TextChanged);
      this.comboBox1.LostFocus += new System.EventHandler(comboBox1_LostFocus);
      this.comboBox1.SelectionChangeCommitted += new System.EventHandler(comboBox1_SelectionChangeCommitted);
      this.comboBox1.SelectedIndexChanged += new System.EventHandler(comboBox1_SelectedIndexChanged);
      this.comboBox1.SelectedValueChanged += new System.EventHandler(comboBox1_SelectedValueChanged);

      // The list is bound before NewPayee is set, so the starting text is the original payee and
      // not a list item chosen by the binding.
      this.PopulatePayeeDropDown();

      this.OriginalPayee = transaction.Payee;
      this.labelInstructions.Text = string.Format("All existing \"{0}\" transactions will have their payee changed to match the new name. (You can use this to change the capitalization of a payee as well)", OriginalPayee);
      this.NewPayee = this.OriginalPayee;

      this.comboBox1.Focus();
    }

    protected override void OnValidating(CancelEventArgs e)
    {
      base.OnValidating(e);
    }

    void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
    {
    }

    void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
    }

    void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
    {
    }

    void comboBox1_LostFocus(object sender, System.EventArgs e)
    {
    }

    void comboBox1_TextChanged(object sender, System.EventArgs e)
    {
      var item = this.comboBox1.SelectedItem;

      this.lastText = this.comboBox1.Text;
    }

    private void PopulatePayeeDropDown()
    {
      var items = new AutoCompleteStringCollection();
      foreach (var payee in this.package.PayeeManager.AllPayeesSorted)
      {
        items.Add(payee.Name);
      }

      // The same collection feeds the drop-down and the autocomplete, so suggestions match the
      // existing payees.
      this.comboBox1.MaxDropDownItems = 16;
      this.comboBox1.DataSource = items;
      this.comboBox1.AutoCompleteCustomSource = items;
      this.comboBox1.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
      this.comboBox1.AutoCompleteSource = AutoCompleteSource.ListItems;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    /// <summary>
    /// Returns true only when DialogResult is OK, which only a completed rename in buttonOK_Click
    /// sets.
    /// </summary>
    public bool ShowDialog(IWin32Window owner)
    {
      this.StartPosition = FormStartPosition.CenterParent;
      return base.ShowDialog(owner) == DialogResult.OK;
    }

    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      // The invariant comparison is case-sensitive, so "acme" to "Acme" counts as a change, which
      // allows capitalization fixes.
      if (!string.Equals(this.NewPayee, this.OriginalPayee, System.StringComparison.InvariantCulture))
      {
        // If the check or confirmation fails, DialogResult stays unset, the dialog stays open and
        // focus returns to the combo box.
        if (VELTEVIA.CommonDataManip.PayeeUtilities.CheckPayeeRenameValidity(this, this.NewPayee, this.package))
        {
          if (VELTEVIA.CommonDataManip.PayeeUtilities.ConfirmPayeeRename(this.OriginalPayee, this.NewPayee, this.package, this))
          {

            // The transaction's payee is used as the old name, matching the current-name box
            // filled from it.
            this.package.PayeeManager.RenamePayee(transaction.Payee, this.NewPayee);
            this.DialogResult = DialogResult.OK;
          }
          else
          {
            this.comboBox1.Focus();
          }
        }
        else
        {
          this.comboBox1.Focus();
        }
      }
      else
      {
        // Reached when the new name equals the original exactly; the dialog stays open.
        Microsoft.SDK.Samples.VistaBridge.Library.TaskDialog.Show(this, "Enter a new payee name", "To rename a payee, first enter a different payee for the \"New payee name\"", "VELTEVIA Pro", Microsoft.SDK.Samples.VistaBridge.Library.TaskDialogStandardButtons.Ok);
        this.comboBox1.Focus();
      }
    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      // Makes ShowDialog return false.
      this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// The Rename and Cancel buttons are the form's Accept and Cancel buttons, so Enter runs the
    /// rename checks and Escape closes the dialog.
    /// </summary>
    private void InitializeComponent()
    {
      global::Infragistics.Win.Appearance groupAppearance = new global::Infragistics.Win.Appearance();
      global::Infragistics.Win.Appearance headerAppearance = new global::Infragistics.Win.Appearance();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(PayeeRenameView));
      this.labelTitle = new global::System.Windows.Forms.Label();
      this.ultraGroupBox1 = new global::Infragistics.Win.Misc.UltraGroupBox();
      this.comboBox1 = new ComboBoxCaseInsensitive();
      this.textBoxNewName = new global::System.Windows.Forms.TextBox();
      this.labelName = new global::System.Windows.Forms.Label();
      this.textBoxCurrentName = new global::System.Windows.Forms.TextBox();
      this.labelStartdate = new global::System.Windows.Forms.Label();
      this.buttonOK = new global::System.Windows.Forms.Button();
      this.buttonCancel = new global::System.Windows.Forms.Button();
      this.panel1 = new global::System.Windows.Forms.Panel();
      this.labelInstructions = new global::System.Windows.Forms.Label();
      ((ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
      this.ultraGroupBox1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelTitle
      // 
      this.labelTitle.AutoSize = true;
      this.labelTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.labelTitle.ForeColor = Color.FromArgb(19, 112, 171);
      this.labelTitle.Location = new Point(15, 11);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new Size(139, 24);
      this.labelTitle.TabIndex = 100;
      this.labelTitle.Text = "Rename payee";
      // 
      // ultraGroupBox1
      // 
      this.ultraGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      groupAppearance.ForeColor = Color.FromArgb(19, 112, 171);
      this.ultraGroupBox1.Appearance = groupAppearance;
      this.ultraGroupBox1.Controls.Add(this.comboBox1);
      this.ultraGroupBox1.Controls.Add(this.textBoxNewName);
      this.ultraGroupBox1.Controls.Add(this.labelName);
      this.ultraGroupBox1.Controls.Add(this.textBoxCurrentName);
      this.ultraGroupBox1.Controls.Add(this.labelStartdate);
      headerAppearance.ForeColor = Color.FromArgb(19, 112, 171);
      this.ultraGroupBox1.HeaderAppearance = headerAppearance;
      this.ultraGroupBox1.Location = new Point(18, 76);
      this.ultraGroupBox1.Name = "ultraGroupBox1";
      this.ultraGroupBox1.Size = new Size(445, 91);
      this.ultraGroupBox1.TabIndex = 1;
      this.ultraGroupBox1.UseAppStyling = false;
      // 
      // comboBox1
      // 
      this.comboBox1.FormattingEnabled = true;
      this.comboBox1.Location = new Point(138, 48);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new Size(215, 21);
      this.comboBox1.TabIndex = 5;
      // 
      // textBoxNewName
      // 
      this.textBoxNewName.ForeColor = Color.FromArgb(76, 76, 76);
      this.textBoxNewName.Location = new Point(138, 48);
      this.textBoxNewName.MaxLength = 24;
      this.textBoxNewName.Name = "textBoxNewName";
      this.textBoxNewName.Size = new Size(215, 20);
      this.textBoxNewName.TabIndex = 0;
      this.textBoxNewName.Text = "Payee Name";
      this.textBoxNewName.Visible = false;
      // 
      // labelName
      // 
      this.labelName.ForeColor = Color.FromArgb(76, 76, 76);
      this.labelName.Location = new Point(17, 18);
      this.labelName.Name = "labelName";
      this.labelName.Size = new Size(117, 16);
      this.labelName.TabIndex = 2;
      this.labelName.Text = "Current payee name:";
      // 
      // textBoxCurrentName
      // 
      this.textBoxCurrentName.BackColor = Color.White;
      this.textBoxCurrentName.BorderStyle = BorderStyle.None;
      this.textBoxCurrentName.ForeColor = Color.FromArgb(76, 76, 76);
      this.textBoxCurrentName.Location = new Point(140, 18);
      this.textBoxCurrentName.MaxLength = 24;
      this.textBoxCurrentName.Name = "textBoxCurrentName";
      this.textBoxCurrentName.ReadOnly = true;
      this.textBoxCurrentName.Size = new Size(215, 13);
      this.textBoxCurrentName.TabIndex = 1;
      this.textBoxCurrentName.TabStop = false;
      this.textBoxCurrentName.Text = "Payee Name";
      // 
      // labelStartdate
      // 
      this.labelStartdate.AutoEllipsis = true;
      this.labelStartdate.AutoSize = true;
      this.labelStartdate.ForeColor = Color.FromArgb(76, 76, 76);
      this.labelStartdate.Location = new Point(26, 51);
      this.labelStartdate.Name = "labelStartdate";
      this.labelStartdate.Size = new Size(96, 13);
      this.labelStartdate.TabIndex = 4;
      this.labelStartdate.Text = "New payee name: ";
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonOK.Location = new Point(307, 15);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new Size(75, 23);
      this.buttonOK.TabIndex = 2;
      this.buttonOK.Text = "Rename";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Location = new Point(388, 15);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new Size(75, 23);
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "&Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // panel1
      // 
      this.panel1.BackColor = Color.FromArgb(240, 240, 240);
      this.panel1.Controls.Add(this.buttonCancel);
      this.panel1.Controls.Add(this.buttonOK);
      this.panel1.Dock = DockStyle.Bottom;
      this.panel1.Location = new Point(0, 196);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(483, 50);
      this.panel1.TabIndex = 11;
      // 
      // labelInstructions
      // 
      this.labelInstructions.ForeColor = Color.FromArgb(76, 76, 76);
      this.labelInstructions.Location = new Point(16, 35);
      this.labelInstructions.Name = "labelInstructions";
      this.labelInstructions.Size = new Size(438, 31);
      this.labelInstructions.TabIndex = 12;
      this.labelInstructions.Text = "All existing \"Walmart\" transactions with the same payee will have their payee changed to match the new name";
      // 
      // PayeeRenameView
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.White;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new Size(483, 246);
      this.Controls.Add(this.labelInstructions);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.labelTitle);
      this.Controls.Add(this.ultraGroupBox1);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.Name = "PayeeRenameView";
      this.Text = "VELTEVIA Pro";
      ((ISupportInitialize)(this.ultraGroupBox1)).EndInit();
      this.ultraGroupBox1.ResumeLayout(false);
      this.ultraGroupBox1.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
