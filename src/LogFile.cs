using System.Text;

sealed partial class LogFile
{
    private string directory;

    private StringBuilder buffer;

    private string filePath;

    private int lineCount;

    public LogFile(string @as)
    {
        this.SetDirectory(@as);
        this.SetBuffer(new StringBuilder());
        this.SetFilePath(this.CreateFilePath());
        this.WriteHeader(string.Format(StringTable.Get(1263703347), this.GetFilePath(), this.GetStartTime().ToString()));
    }
}
