/*
 * Creates a log file named from the process start time inside the given directory, empties it,
 * writes a header line, and then appends each later line directly to disk.
 */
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

    public LogFile(string directory)
    {
        this.SetDirectory(directory);
        this.SetBuffer(new StringBuilder());
        this.SetFilePath(this.CreateFilePath());
        // WriteHeader must follow SetFilePath, because it truncates and writes to that path.
        this.WriteHeader(string.Format(StringTable.Get(1263703347), this.GetFilePath(), this.GetStartTime().ToString()));
    }

    private void SetDirectory(string directory)
    {
        this.directory = directory;
        Directory.CreateDirectory(directory);
    }

    private void SetBuffer(StringBuilder buffer)
    {
        this.buffer = buffer;
    }

    private void SetFilePath(string filePath)
    {
        this.filePath = filePath;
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
        // The name depends only on the process start time, so every LogFile made for the same
        // directory in one process shares a path, and each new instance empties it again.
        return Path.Combine(this.directory, this.GetStartTime().ToString(StringTable.Get(1263703401)));
    }

    private void WriteHeader(string header)
    {
        File.WriteAllText(this.GetFilePath(), string.Empty);
        this.Write(header);
    }

    public void Write(string line)
    {
        // The buffer never holds more than one line: it is appended, written out, then cleared.
        this.buffer.AppendLine(line);
        File.AppendAllText(this.GetFilePath(), this.buffer.ToString());
        this.buffer.Clear();
    }
}
