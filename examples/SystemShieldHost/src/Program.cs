// Example: the host's part for the SM module SS and no more. A MEF container over the
// module and talnenia.Infrastructure, an event aggregator, a window that shows the view that
// AppContext.DisplayView asks for, and buttons that publish the events starting a scan, the
// quarantine and the history. Without an SM licence with the SystemShield feature, every view model
// stops at its licence check.
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using talnenia.Common;
using talnenia.Infrastructure;
using AppContext = talnenia.Infrastructure.AppContext;

namespace SystemShieldHost
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            AppProperties.Instance.SetApplicationInfo(TalneniaFolderPaths.SystemMechanicExecutableName);
            var app = new Application();
            var catalog = new AggregateCatalog(
                new AssemblyCatalog(typeof(SM.SystemShield.SystemShieldModule).Assembly),
                new AssemblyCatalog(typeof(AppContext).Assembly));
            var container = new CompositionContainer(catalog);
            var events = new EventAggregator();
            container.ComposeExportedValue<IEventAggregator>(events);
            foreach (IModule module in container.GetExportedValues<IModule>())
                module.Initialize();

            var content = new ContentControl();
            AppContext.Container = container;
            AppContext.ShowView = (view, isBack) => content.Content = view;

            var menu = new StackPanel { Orientation = Orientation.Horizontal };
            menu.Children.Add(MenuButton("Scan a folder", () =>
            {
                using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return;
                    AppContext.DisplayView("SSWizardScanControl");
                    events.GetEvent<SSWizardScanSelectedEvent>().Publish(dialog.SelectedPath);
                }
            }));
            menu.Children.Add(MenuButton("Quarantine", () =>
            {
                AppContext.DisplayView("SSQuarantineControl");
                events.GetEvent<SSQuarantineSelectedEvent>().Publish(0);
            }));
            menu.Children.Add(MenuButton("History", () =>
            {
                AppContext.DisplayView("SSHistoryControl");
                events.GetEvent<SSHistorySelectedEvent>().Publish(0);
            }));
            menu.Children.Add(MenuButton("Settings", () => AppContext.DisplayView("SSProSettingsControl")));

            var layout = new DockPanel();
            DockPanel.SetDock(menu, Dock.Top);
            layout.Children.Add(menu);
            layout.Children.Add(content);
            AppContext.DisplayView("SSAntiMalwareProControl");
            app.Run(new Window { Title = "SS host", Width = 800, Height = 600, Content = layout });
        }

        private static Button MenuButton(string text, Action click)
        {
            var button = new Button { Content = text, Margin = new Thickness(4), Padding = new Thickness(8, 2, 8, 2) };
            button.Click += (sender, e) => click();
            return button;
        }
    }
}
