/*
 * Checks the settings form's grid, the log a DatabaseManager opens, old-log cleanup and a tab
 * control that can hide its tabs. All tests share Settings.xml and the Logs folder in the base
 * directory, so parallel runs are turned off for the assembly. The settings test restores the
 * shipped file in a finally block.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Tests overwrite and delete this file, so each test must leave it as shipped.
    /// </summary>
    private static readonly string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml");

    private static readonly string logs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");

    private static DataGridView ShowGrid(SettingsForm form)
    {
        form.Show();
        // Pumping messages once lets pending form work run before rows are read.
        Application.DoEvents();
        // Relies on the grid being the first child three levels down; a different control layout
        // breaks this cast or index.
        return (DataGridView)form.Controls[0].Controls[0].Controls[0];
    }

    [Fact]
    public void StartListsTheShippedSettings()
    {
        using (SettingsForm form = new SettingsForm())
        {
            DataGridView grid = ShowGrid(form);
            // Count includes the grid's trailing new-row line.
            Assert.Equal(4, grid.Rows.Count);
            Assert.Equal("localhost", grid.Rows[0].Cells[1].Value);
        }
    }

    [Fact]
    public void StartWritesHeaderAndUpperCasedStartLine()
    {
        LogFile log = new DatabaseManager().GetLog();
        string[] lines = File.ReadAllLines(log.GetFilePath());
        Assert.Equal(logs, Path.GetDirectoryName(log.GetFilePath()));
        Assert.Equal("Log file " + log.GetFilePath() + ", started " + log.GetStartTime(), lines[0]);
        Assert.StartsWith("JOBSETTINGS STARTED ", lines[1]);
    }

    [Fact]
    public void SectionInAnotherCaseFillsTheGridAndAMissingFileLeavesItEmpty()
    {
        string shipped = File.ReadAllText(settings);
        try
        {
            // Upper-case SETTINGS checks that the section is found regardless of case.
            File.WriteAllText(settings, "<Configuration><SETTINGS><Sender>a</Sender><Timeout>9</Timeout></SETTINGS></Configuration>");
            using (SettingsForm form = new SettingsForm())
            {
                DataGridView grid = ShowGrid(form);
                Assert.Equal("Sender", grid.Rows[0].Cells[0].Value);
                Assert.Equal("9", grid.Rows[1].Cells[1].Value);
            }
            File.Delete(settings);
            using (SettingsForm form = new SettingsForm())
            {
                // One row is only the empty new-row line, so nothing was loaded.
                Assert.Equal(1, ShowGrid(form).Rows.Count);
            }
            // The third log line must name the missing settings path.
            Assert.Contains(settings, File.ReadAllLines(new DatabaseManager().GetLog().GetFilePath())[2]);
        }
        finally
        {
            File.WriteAllText(settings, shipped);
        }
    }

    [Fact]
    public void StartDeletesLogsOlderThanThirtyDays()
    {
        string old = Path.Combine(logs, "old.log");
        string today = Path.Combine(logs, "today.log");
        Directory.CreateDirectory(logs);
        File.WriteAllText(old, string.Empty);
        File.WriteAllText(today, string.Empty);
        // Sixty days back puts old.log past the thirty-day cutoff, while today.log keeps the
        // current time.
        File.SetLastWriteTime(old, DateTime.Now.AddDays(-60));
        // Constructing the manager alone runs the cleanup.
        new DatabaseManager();
        Assert.False(File.Exists(old));
        Assert.True(File.Exists(today));
    }

    [Fact]
    public void CtrlTabIsCancelledOnlyWhileTabsAreHidden()
    {
        using (SuppressedTabControl tabs = new SuppressedTabControl())
        {
            tabs.TabPages.AddRange(new[] { new TabPage(), new TabPage(), new TabPage() });
            tabs.CreateControl();
            tabs.ShowTabs = false;
            PressCtrlTab(tabs);
            Assert.Equal(0, tabs.SelectedIndex);
            // Code can still change the page while tabs are hidden; only the key is blocked.
            tabs.SelectedIndex = 1;
            Assert.Equal(1, tabs.SelectedIndex);
            tabs.ShowTabs = true;
            PressCtrlTab(tabs);
            // With tabs shown again, Ctrl+Tab moves from page 1 to page 2.
            Assert.Equal(2, tabs.SelectedIndex);
        }
    }

    private static void PressCtrlTab(SuppressedTabControl tabs)
    {
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        // Both protected key handlers are called through reflection, covering the command-key path
        // and the key-down path without a focused window.
        tabs.GetType().GetMethod("ProcessCmdKey", flags).Invoke(tabs, new object[] { new Message(), Keys.Control | Keys.Tab });
        tabs.GetType().GetMethod("OnKeyDown", flags).Invoke(tabs, new object[] { new KeyEventArgs(Keys.Control | Keys.Tab) });
    }
}
