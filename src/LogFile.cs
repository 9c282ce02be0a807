using System;
using System.Diagnostics;
using System.IO;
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

    private void SetDirectory(string @as)
    {
        this.directory = @as;
        Directory.CreateDirectory(@as);
    }

    private void SetBuffer(StringBuilder @as)
    {
        this.buffer = @as;
    }

    private void SetFilePath(string @as)
    {
        this.filePath = @as;
    }

    public string GetFilePath()
    {
        return this.filePath;
    }

    public DateTime GetStartTime()
    {
        return Process.GetCurrentProcess().StartTime;
    }

    private string CreateFilePath()
    {
        return Path.Combine(this.directory, this.GetStartTime().ToString(StringTable.Get(1263703401)));
    }

    private void WriteHeader(string @as)
    {
        File.WriteAllText(this.GetFilePath(), string.Empty);
        this.Write(@as);
    }

    public void Write(string @as)
    {
        this.buffer.AppendLine(@as);
        File.AppendAllText(this.GetFilePath(), this.buffer.ToString());
        this.buffer.Clear();
    }
}
