/*
 * Hosts the two report charts in one panel and shows whichever one the chart combo picks. It
 * passes the open budget and the chosen period to both charts' presenters. The builder injects the
 * data manager and the two views. Nothing is wired until both views have arrived; after that the
 * view follows package changes on the data manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELTEVIA.DataAccess;
using VELTEVIA.Data;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// The reports: a choice of chart (current balances or spending by month) and of time period
   /// over the chart shown. Both charts' presenters get the open budget and the period chosen.
   /// </summary>
   [SmartPart]
   public class ReportsView : UserControl
   {
      /// <summary>
      /// In the enum's declared order. The period combo is filled in this same order, so its
      /// SelectedIndex indexes this array directly.
      /// </summary>
      static readonly GraphTimePeriod[] TimePeriods = (GraphTimePeriod[])Enum.GetValues(typeof(GraphTimePeriod));

      readonly IDataManagerService dataManager;
      CurrentBalancesView currentBalancesView;
      SpendingByMonthView spendingByMonthView;
      ComboBox comboBoxChart;
      ComboBox comboBoxTimePeriod;
      Panel chartPanel;

      [InjectionConstructor]
      public ReportsView([ServiceDependency] IDataManagerService dataManager)
      {
         this.dataManager = dataManager;
         InitializeComponent();
      }

      [CreateNew]
      public CurrentBalancesView CurrentBalancesView
      {
         set
         {
            currentBalancesView = value;
            Join(value);
         }
      }

      [CreateNew]
      public SpendingByMonthView SpendingByMonthView
      {
         set
         {
            spendingByMonthView = value;
            Join(value);
         }
      }

      /// <summary>
      /// Adds a chart view; once both are there, they get the budget and the period, and follow
      /// the budget that is opened.
      /// </summary>
      void Join(Control chart)
      {
         chart.Dock = DockStyle.Fill;
         chartPanel.Controls.Add(chart);
         if (currentBalancesView != null && spendingByMonthView != null)
         {
            dataManager.PropertyChanged += dataManager_PropertyChanged;
            LoadPackage();
            // Setting SelectedIndex raises SelectedIndexChanged, so these lines send the default
            // period to the presenters and show the current balances chart.
            comboBoxTimePeriod.SelectedIndex = Array.IndexOf(TimePeriods, GraphTimePeriod.Last6Months);
            comboBoxChart.SelectedIndex = 0;
         }
      }

      void dataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         if (e.PropertyName == "CurrentPackageManager")
         {
            LoadPackage();
         }
      }

      void LoadPackage()
      {
         // When no package manager is open, the presenters get null.
         DataPackage package = dataManager.CurrentPackageManager == null ? null : dataManager.CurrentPackageManager.Package;
         currentBalancesView.Presenter.Package = package;
         spendingByMonthView.Presenter.Package = package;
      }

      void comboBoxTimePeriod_SelectedIndexChanged(object sender, EventArgs e)
      {
         GraphTimePeriod period = TimePeriods[comboBoxTimePeriod.SelectedIndex];
         DateTime start = DateTime.Today;
         DateTime end = DateTime.Today;
         // start and end are passed by reference, so whatever the first presenter sets them to is
         // what the second presenter receives.
         currentBalancesView.Presenter.SetTimePeriod(period, ref start, ref end);
         spendingByMonthView.Presenter.SetTimePeriod(period, ref start, ref end);
      }

      void comboBoxChart_SelectedIndexChanged(object sender, EventArgs e)
      {
         currentBalancesView.Visible = comboBoxChart.SelectedIndex == 0;
         spendingByMonthView.Visible = comboBoxChart.SelectedIndex == 1;
      }

      void InitializeComponent()
      {
         PictureBox logo = new PictureBox();
         Panel titleBar = new Panel();
         FlowLayoutPanel choices = new FlowLayoutPanel();
         this.comboBoxChart = new ComboBox();
         this.comboBoxTimePeriod = new ComboBox();
         this.chartPanel = new Panel();
         this.SuspendLayout();
         logo.Image = Properties.Resources.LogoReports;
         logo.Size = new Size(182, 34);
         logo.BackColor = Color.White;
         titleBar.Dock = DockStyle.Top;
         titleBar.Height = 37;
         titleBar.BackgroundImage = Properties.Resources.BlueTitleBar;
         titleBar.Controls.Add(logo);
         this.comboBoxChart.Name = "comboBoxChart";
         this.comboBoxChart.DropDownStyle = ComboBoxStyle.DropDownList;
         this.comboBoxChart.Width = 180;
         this.comboBoxChart.Items.AddRange(new object[] { "Current balances", "Spending by month" });
         this.comboBoxChart.SelectedIndexChanged += new EventHandler(this.comboBoxChart_SelectedIndexChanged);
         this.comboBoxTimePeriod.Name = "comboBoxTimePeriod";
         this.comboBoxTimePeriod.DropDownStyle = ComboBoxStyle.DropDownList;
         this.comboBoxTimePeriod.Width = 180;
         foreach (GraphTimePeriod period in TimePeriods)
         {
            this.comboBoxTimePeriod.Items.Add(GraphTimePeriodUtilities.GetTextString(period));
         }
         this.comboBoxTimePeriod.SelectedIndexChanged += new EventHandler(this.comboBoxTimePeriod_SelectedIndexChanged);
         choices.Dock = DockStyle.Top;
         choices.Height = 30;
         choices.Controls.AddRange(new Control[] { this.comboBoxChart, this.comboBoxTimePeriod });
         this.chartPanel.Dock = DockStyle.Fill;
         this.Controls.Add(this.chartPanel);
         this.Controls.Add(choices);
         this.Controls.Add(titleBar);
         this.Name = "ReportsView";
         this.Size = new Size(700, 500);
         this.ResumeLayout(false);
      }
   }
}
