using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;

public sealed partial class SuppressedTabControl : TabControl
{
    private const int TCM_ADJUSTRECT = 0x1328;

    private bool mouseSelecting;

    private bool showTabs = true;

    public SuppressedTabControl()
    {
        this.Selecting += new TabControlCancelEventHandler(OnSelecting);
    }

    protected override bool ProcessCmdKey(ref Message @as, Keys by)
    {
        this.mouseSelecting = false;
        return base.ProcessCmdKey(ref @as, by);
    }

    protected override void WndProc(ref Message @as)
    {
        try
        {
            if (!ShowTabs && @as.Msg == TCM_ADJUSTRECT && !base.DesignMode)
            {
                @as.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref @as);
        }
        catch
        {
        }
    }

    protected override void Dispose(bool @as)
    {
        if (@as)
        {
            this.Selecting -= new TabControlCancelEventHandler(OnSelecting);
        }
        base.Dispose(@as);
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

    public XmlSectionReader(string @as, string by, bool cb, bool @do)
    {
        if (string.IsNullOrEmpty(by))
        {
            this.sectionName = StringTable.Get(1263700379);
        }
        else
        {
            this.sectionName = by;
        }
        this.ignoreCase = cb;
        if (this.ignoreCase)
        {
            this.sectionName = this.sectionName.ToLower();
        }
        this.SetLastError(string.Empty);
        this.fileName = @as;
        this.autoSave = @do;
        this.Load();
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
        this.Database = new DatabaseManager();
    }

    protected override void Dispose(bool @as)
    {
        if (@as && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(@as);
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

    private string configFileName = StringTable.Get(1263700360);

    public DatabaseManager()
    {
        this.SetLog(new LogFile(this.GetLogDirectory()));
        LogFile by = this.GetLog();
        string cb = StringTable.Get(1263700334);
        string @do = StringTable.Get(1263700300);
        DateTime @as = DateTime.Now;
        by.Write(string.Format(cb, @do, @as.ToString()).ToUpper());
        this.SetMessages(new List<string>());
        this.LoadSettings();
        this.CleanUpLogs(this.GetLogDirectory());
    }
}
