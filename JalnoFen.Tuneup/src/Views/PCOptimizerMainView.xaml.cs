/*
 * Hosts the optimizer's screens in ScreenHost: each button swaps in a newly constructed screen, so
 * a screen's state is dropped when another is shown. The one-click button runs three steps in
 * order: a junk scan, a review dialog, then a delete. JunkHelper's progress events can be raised
 * while the scan or delete runs on a background thread, so every handler updates JunkStatus
 * through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using JalnoFen.Tuneup.Views.OneClickPCOptimization;
using JalnoFen.Views;

namespace JalnoFen.Tuneup.Views
{
    /// <summary>
    /// The module's main view, shown in the shell's main region: one entry per screen.
    /// </summary>
    public partial class PCOptimizerMainView : UserControl
    {
        public PCOptimizerMainView()
        {
            InitializeComponent();
        }

        private void RegistryCleaner_Click(object sender, RoutedEventArgs e)
        {
            ScreenHost.Content = new PCOptimizerRegistryCleanerView();
        }

        private void InternetOptimizer_Click(object sender, RoutedEventArgs e)
        {
            ScreenHost.Content = new PCOptimizerInternetOptimizerView();
        }

        private void SecurityAdvisor_Click(object sender, RoutedEventArgs e)
        {
            ScreenHost.Content = new PCOptimizerSecurityAdvisorView();
        }

        private void SystemInfo_Click(object sender, RoutedEventArgs e)
        {
            ScreenHost.Content = new PCOptimizerSystemInfo();
        }

        /// <summary>
        /// Scans for junk files off the UI thread, lists them in the one-click dialog, and deletes
        /// the ones still checked when the dialog closes.
        /// </summary>
        private void OneClick_Click(object sender, RoutedEventArgs e)
        {
            JunkHelper helper = new JunkHelper();
            helper.CurrentPath += path => ShowStatus("Scanning " + path);
            helper.JunkCountStatus += count => ShowStatus(count + " junk files found");
            helper.IOStatusChange += label => ShowStatus(label == "FixStart" ? "Deleting junk files..." : "Junk files deleted.");
            // The button stays disabled until the delete worker completes, so a second scan cannot
            // start over a running one.
            btnOneClick.IsEnabled = false;

            BackgroundWorker scan = new BackgroundWorker();
            // DoWork runs on a pool thread. The list comes back through args.Result to
            // RunWorkerCompleted, which runs on the UI thread because the worker was started from
            // it.
            scan.DoWork += (s, args) => args.Result = helper.GetJunkItems();
            scan.RunWorkerCompleted += (s, args) =>
            {
                List<JunkMetaData> items = (List<JunkMetaData>)args.Result;
                ShowStatus(items.Count + " junk files found");
                OneClickPCOptimizationScanDetailsDialogView dialog = new OneClickPCOptimizationScanDetailsDialogView();
                dialog.Owner = Window.GetWindow(this);
                dialog.DataContext = items;
                // ShowDialog blocks, so the delete starts only after the dialog closes. The dialog
                // edits the same JunkMetaData objects in items, so their Checked flags reach
                // DeleteJunkItems.
                dialog.ShowDialog();

                BackgroundWorker delete = new BackgroundWorker();
                delete.DoWork += (d, deleteArgs) => helper.DeleteJunkItems(items);
                delete.RunWorkerCompleted += (d, deleteArgs) => btnOneClick.IsEnabled = true;
                delete.RunWorkerAsync();
            };
            scan.RunWorkerAsync();
        }

        private void ShowStatus(string text)
        {
            // BeginInvoke queues the update instead of waiting for it, so a worker thread raising
            // progress is not held up by the UI. Updates are applied in the order they were
            // queued.
            Dispatcher.BeginInvoke(new Action(() => JunkStatus.Text = text));
        }
    }
}
