/*
 * Tests the RemoveString program end to end by running its entry point in-process with console
 * output captured, then checking the printed text, the target file and its ".backup" copy. Each
 * test writes its input into its own temporary directory.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets a fresh directory.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory().FullName;

    // Runs the program's own Main, as the built RemoveString does, and returns what it prints.
    static string Run(params string[] args)
    {
        var output = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(output);
        // The args array is wrapped so that Invoke passes it as Main's single string[] parameter.
        try { Assembly.Load("RemoveString").EntryPoint!.Invoke(null, new object[] { args }); }
        finally { Console.SetOut(stdout); }
        // Line endings are normalized so the expected output can use "\n" on any platform.
        return output.ToString().Replace("\r\n", "\n");
    }

    string Write(string text)
    {
        var path = Path.Combine(dir, "file.txt");
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void Usage_PrintsVersionAndUsage()
    {
        Assert.Equal("RemoveString.exeVer：1.0.0.0\nUsage: RemoveString.exe Start_String End_String FileName\n", Run());
    }

    [Fact]
    public void Cut_RemovesFromStartUpToEndAndKeepsBackup()
    {
        var path = Write("xxSTART\r\nabcEND tail café 日本 END");
        // The verbatim argument holds a literal backslash-r-backslash-n, which the test expects to
        // match the file's CRLF. Removal stops before the first END.
        Assert.Equal("find \nFinish.\n", Run(@"START\r\n", "END", path));
        Assert.Equal("xxEND tail café 日本 END", File.ReadAllText(path));
        Assert.Equal("xxSTART\r\nabcEND tail café 日本 END", File.ReadAllText(path + ".backup"));
    }

    [Fact]
    public void NotFound_LeavesFileUntouched()
    {
        var path = Write("xxabcEND tail");
        Assert.Equal("not find xml\nFinish.\n", Run("START", "END", path));
        Assert.Equal("xxabcEND tail", File.ReadAllText(path));
        Assert.False(File.Exists(path + ".backup"));
    }

    [Fact]
    public void Errors_MissingFileOrEndMarker()
    {
        // A missing file is expected to print nothing, not even "Finish.".
        Assert.Equal("", Run("START", "END", Path.Combine(dir, "missing.txt")));

        // END appears only before START, so no end marker follows the start marker.
        var path = Write("ENDxxSTARTabc");
        var output = Run("START", "END", path);
        Assert.StartsWith("find \nException: ", output);
        Assert.EndsWith("\nFinish.\n", output);
        Assert.Equal("ENDxxSTARTabc", File.ReadAllText(path));
        Assert.False(File.Exists(path + ".backup"));
    }
}
