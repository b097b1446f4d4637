using System;
using System.IO;

/// <summary>
/// Writes a text file: the licence pages write their licence request (.lrf) with it.
/// </summary>
public class Logger
{
    /// <summary>The full path of the file written.</summary>
    public string FileName { get; set; }

    /// <summary>Writes the text as the whole content of the file, replacing what it held.</summary>
    public void Write(string text)
    {
        File.WriteAllText(FileName, text);
    }
}
