/*
 * Runs Program.Main with Console output sent to a StringWriter, which finally restores even if
 * Main throws, and requires the output to end with the "Mission Success" line.
 */
using System;
using System.IO;
using Xunit;

public class StartTests : EngineTest
{
    [Fact]
    public void TheExampleParksTheCarAndPrintsMissionSuccess()
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Program.Main(new string[0]);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.EndsWith("Mission Success" + Environment.NewLine, printed.ToString());
    }
}
