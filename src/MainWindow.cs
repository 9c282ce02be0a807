/*
 * Builds a settings window whose grid shows name and value pairs read from one section of an XML
 * config file. SettingsForm creates a DatabaseManager. The manager opens a log, fills a two-column
 * DataTable through XmlSectionReader, and deletes old logs. The form then binds that table to its
 * grid through a BindingSource. XmlSectionReader loads the file, falls back to an empty document
 * with a new root if loading fails, and finds or creates the section element. SuppressedTabControl
 * is a TabControl whose tab strip can be hidden while command-key tab switching is blocked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml;

public sealed partial class SuppressedTabControl : TabControl
{
    private const int TCM_ADJUSTRECT = 0x1328;

    /// <summary>
    /// ProcessCmdKey clears this and OnSelecting resets it, so it is false only for a selection
    /// caused by a command key.
    /// </summary>
    private bool mouseSelecting = true;

    private bool showTabs = true;

    public SuppressedTabControl()
    {
        this.Selecting += new TabControlCancelEventHandler(OnSelecting);
    }

    /// <summary>
    /// Runs for command keys such as Ctrl+Tab before the control acts on them, so a tab switch they
    /// cause reaches OnSelecting with mouseSelecting false.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message message, Keys keyData)
    {
        this.mouseSelecting = false;
        return base.ProcessCmdKey(ref message, keyData);
    }

    protected override void WndProc(ref Message message)
    {
        try
        {
            // DesignMode is excluded so the designer still shows the tab strip.
            if (!ShowTabs && message.Msg == TCM_ADJUSTRECT && !base.DesignMode)
            {
                // Answering without calling base leaves the rectangle unadjusted, so pages cover
                // the area the tabs would have used.
                message.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref message);
        }
        catch
        {
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // A fresh delegate removes the earlier one because delegates with the same target and
            // method compare equal.
            this.Selecting -= new TabControlCancelEventHandler(OnSelecting);
        }
        base.Dispose(disposing);
    }

    public bool ShowTabs
    {
        get
        {
            return this.showTabs;
        }
        set
        {
            this.showTabs = value;
            // Recreating the handle makes the native control lay out its pages again under the new
            // setting.
            this.RecreateHandle();
        }
    }

    private void OnSelecting(object sender, TabControlCancelEventArgs e)
    {
        // With ShowTabs false, a Ctrl+Tab switch is cancelled, while a selection set in code still
        // goes through. The flag is then restored for the next event.
        e.Cancel = !this.ShowTabs && !this.mouseSelecting;
        this.mouseSelecting = true;
    }
}
internal sealed partial class XmlSectionReader
{
    private string fileName;

    private bool autoSave;

    private bool modified;

    private XmlDocument document;

    private XmlElement rootElement;

    private XmlNode sectionNode;

    private XmlNode currentNode;

    private string sectionName;

    private bool ignoreCase;

    private string lastError;

    public XmlSectionReader(string fileName, string sectionName, bool ignoreCase, bool autoSave)
    {
        // A null or empty name falls back to a name from the string table.
        if (string.IsNullOrEmpty(sectionName))
        {
            this.sectionName = StringTable.Get(1263700379);
        }
        else
        {
            this.sectionName = sectionName;
        }
        this.ignoreCase = ignoreCase;
        if (this.ignoreCase)
        {
            // Load lowercases element names before comparing when ignoreCase is set, so both sides
            // are lowercase.
            this.sectionName = this.sectionName.ToLower();
        }
        // lastError starts empty so Load can tell whether a load failure has already recorded a
        // message.
        this.SetLastError(string.Empty);
        this.fileName = fileName;
        this.autoSave = autoSave;
        this.Load();
    }

    private void SetLastError(string lastError)
    {
        this.lastError = lastError;
    }

    public string GetLastError()
    {
        return this.lastError;
    }

    public XmlNode GetSectionNode()
    {
        return this.sectionNode;
    }

    private void Load()
    {
        this.document = new XmlDocument();
        try
        {
            this.document.Load(this.fileName);
        }
        catch (Exception exception)
        {
            this.SetLastError(exception.Message);
            // After a load failure the reader continues with a fresh document holding only a new
            // root element, and keeps the exception message.
            this.document = new XmlDocument();
            this.document.AppendChild(this.document.CreateElement(StringTable.Get(1263703405)));
        }
        this.rootElement = this.document.DocumentElement;
        // There is no break, so if several children match, the last one becomes the section.
        foreach (XmlNode node in this.rootElement.ChildNodes)
        {
            if ((this.ignoreCase ? node.Name.ToLower() : node.Name) == this.sectionName)
            {
                this.sectionNode = node;
            }
        }
        if (this.sectionNode == null)
        {
            // A load failure's message takes priority over the missing-section message.
            if (this.GetLastError().Length == 0)
            {
                this.SetLastError(string.Format(StringTable.Get(1263703406), this.sectionName, this.fileName));
            }
            // The created element uses the stored, possibly lowercased, name and is written to
            // disk only when autoSave is on.
            this.sectionNode = this.rootElement.AppendChild(this.document.CreateElement(this.sectionName));
            this.modified = true;
            if (this.autoSave)
            {
                this.document.Save(this.fileName);
            }
        }
        // This is null when the section has no children.
        this.currentNode = this.sectionNode.FirstChild;
    }
}
internal sealed partial class SettingsForm : Form
{
    private bool isLoading;

    private BindingSource bindingSource1;

    private DatabaseManager database;

    private System.ComponentModel.IContainer components;

    private SuppressedTabControl tabControl1;

    private TabPage tabPage1;

    private TabPage tabPage2;

    private TabPage tabPage3;

    private TabPage tabPage4;

    private LinkLabel linkLabel1;

    private Label label1;

    private TextBox textBox1;

    private GroupBox groupBox1;

    private Label label2;

    private TextBox textBox2;

    private ComboBox comboBox1;

    private Label label3;

    private TextBox textBox3;

    private Label label4;

    private TextBox textBox4;

    private Label label5;

    private TextBox textBox5;

    private Label label6;

    private LinkLabel linkLabel2;

    private GroupBox groupBox2;

    private DataGridView dataGridView1;

    private Button button1;

    private Button button2;

    private ComboBox comboBox2;

    private ComboBox comboBox3;

    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

    private Label label7;

    private NumericUpDown numericUpDown1;

    private Label label8;

    private TextBox textBox6;

    private TextBox textBox7;

    private Label label9;

    private TextBox textBox8;

    private Label label10;

    private TextBox textBox9;

    private Label label11;

    private TextBox textBox10;

    private Label label12;

    private TextBox textBox11;

    private Label label13;

    private TextBox textBox12;

    private Label label14;

    private CheckBox checkBox1;

    private GroupBox groupBox3;

    private LinkLabel linkLabel3;

    private LinkLabel linkLabel4;

    private LinkLabel linkLabel5;

    private LinkLabel linkLabel6;

    private TextBox textBox13;

    private CheckBox checkBox2;

    private TextBox textBox14;

    private Label label15;

    private Label label16;

    private ComboBox comboBox4;

    private TextBox textBox15;

    private LinkLabel linkLabel7;

    private Label label17;

    private TabPage tabPage5;

    private Label label18;

    private Label label19;

    private Panel panel1;

    private Panel panel2;

    private Panel panel3;

    private Panel panel4;

    private CheckBox checkBox3;

    public SettingsForm()
    {
        this.InitializeComponent();
        // Assigning Database binds the grid, so it must come after InitializeComponent creates
        // bindingSource1.
        this.Database = new DatabaseManager();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private DatabaseManager Database
    {
        set
        {
            this.database = value;
            this.bindingSource1.DataSource = value.GetSettingsTable();
        }
    }

    /// <summary>
    /// AutoGenerateColumns is off. The grid shows only these two columns, and their
    /// DataPropertyName values use the same string-table keys that DatabaseManager.LoadSettings
    /// uses for its table columns, which is what binds them.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.bindingSource1 = new BindingSource(this.components);
        this.tabControl1 = new SuppressedTabControl();
        this.tabPage1 = new TabPage();
        this.dataGridView1 = new DataGridView();
        this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn1.DataPropertyName = StringTable.Get(1263703403);
        this.dataGridViewTextBoxColumn1.HeaderText = StringTable.Get(1263703403);
        this.dataGridViewTextBoxColumn2.DataPropertyName = StringTable.Get(1263703404);
        this.dataGridViewTextBoxColumn2.HeaderText = StringTable.Get(1263703404);
        this.dataGridView1.AutoGenerateColumns = false;
        this.dataGridView1.Columns.AddRange(this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn2);
        this.dataGridView1.DataSource = this.bindingSource1;
        this.dataGridView1.Dock = DockStyle.Fill;
        this.tabPage1.Controls.Add(this.dataGridView1);
        this.tabControl1.TabPages.Add(this.tabPage1);
        this.tabControl1.Dock = DockStyle.Fill;
        this.Controls.Add(this.tabControl1);
        this.Text = StringTable.Get(1263700300);
    }
}
internal sealed class ServerConfig
{
    private string host;

    private int port;

    private string userName;

    private string password;

    private string mailbox;

    private string protocol;

    private string sender;

    private bool useSsl;

    private string archiveFolder;

    private string subjectFilter;

    private ConnectionSettings connection;

    private bool deleteAfterRead;

    private string attachmentFolder;

    private string displayName;

    private bool enabled;
}
internal sealed class ConnectionSettings
{
}
internal sealed partial class DatabaseManager
{
    private SqlConnection connection;

    private LogFile log;

    private List<string> messages;

    private bool connected;

    private string serverName;

    private string databaseName;

    private bool integratedSecurity;

    private string userName;

    private string password;

    private string tableName;

    private string procedureName;

    private int timeout;

    private ConnectionSettings connectionSettings;

    private string sender;

    private string recipient;

    private string subject;

    private string attachmentFolder;

    private string archiveFolder;

    private bool sendMail;

    private string mailServer;

    private string mailUser;

    private bool useSsl;

    private DataTable jobsTable;

    private DataTable mailTable;

    private DataTable settingsTable;

    /// <summary>
    /// Resolved against the application base directory in LoadSettings.
    /// </summary>
    private string configFileName = StringTable.Get(1263700360);

    public DatabaseManager()
    {
        // The log is created first because LoadSettings writes reader errors to it. CleanUpLogs
        // runs last, and the log file just written is too recent to be deleted.
        this.SetLog(new LogFile(this.GetLogDirectory()));
        // The whole line, including the inserted current time, is uppercased.
        this.GetLog().Write(string.Format(StringTable.Get(1263700334), StringTable.Get(1263700300), DateTime.Now.ToString()).ToUpper());
        this.SetMessages(new List<string>());
        this.LoadSettings();
        this.CleanUpLogs(this.GetLogDirectory());
    }

    private void SetLog(LogFile log)
    {
        this.log = log;
    }

    public LogFile GetLog()
    {
        return this.log;
    }

    private void SetMessages(List<string> messages)
    {
        this.messages = messages;
    }

    public DataTable GetSettingsTable()
    {
        return this.settingsTable;
    }

    private string GetLogDirectory()
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.Get(1263703400));
    }

    private void LoadSettings()
    {
        this.settingsTable = new DataTable();
        this.settingsTable.Columns.Add(StringTable.Get(1263703403));
        this.settingsTable.Columns.Add(StringTable.Get(1263703404));
        // The null section name selects the reader's default section, matching ignores case, and
        // autoSave is off, so a missing section is not written back to the file.
        XmlSectionReader reader = new XmlSectionReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.configFileName), null, true, false);
        // Any reader error, including a missing section, ends loading and leaves the table with
        // its columns but no rows.
        if (reader.GetLastError().Length > 0)
        {
            this.GetLog().Write(reader.GetLastError());
            return;
        }
        foreach (XmlNode node in reader.GetSectionNode().ChildNodes)
        {
            // Each child element becomes one row holding its name in its original casing and its
            // inner text.
            this.settingsTable.Rows.Add(node.Name, node.InnerText);
        }
    }

    private void CleanUpLogs(string directory)
    {
        // Only files in this directory that match the string-table pattern are checked; subfolders
        // are not searched.
        foreach (string file in Directory.GetFiles(directory, StringTable.Get(1263703402)))
        {
            // A file last written more than 30 days before now is deleted.
            if (File.GetLastWriteTime(file) < DateTime.Now.AddDays(-30))
            {
                File.Delete(file);
            }
        }
    }
}
