/*
 * Runs each add-in end to end through RevitHost.Program.Main in process, feeding it a model file
 * and the face picks, then checks the exit code and the text the host prints, including its
 * closing list of painted faces.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// Runs each command through the stand-in host with the part's own manifest. The tests swap
/// standard input and output, so they stay in this one class and never run in parallel.
/// </summary>
public class PaintCommandTests
{
    /// <summary>
    /// Four directories above the test binaries' folder; the manifest paths below are relative to
    /// it.
    /// </summary>
    private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    private const string RevitTester = "revit_tester/revit_tester.addin";
    private const string PaintSample = "RevitPaintSample/RevitPaintSample.addin";

    private static (int exitCode, string output) Run(string manifest, string model, string picks)
    {
        // The host reads the model from a path, so the text goes to a temporary file, deleted in
        // finally even when Main throws.
        string modelPath = Path.GetTempFileName();
        File.WriteAllText(modelPath, model);
        TextReader oldIn = Console.In;
        TextWriter oldOut = Console.Out;
        var output = new StringWriter();
        try
        {
            Console.SetIn(new StringReader(picks));
            Console.SetOut(output);
            // Main and output.ToString() both run before the finally block puts the console
            // streams back for the next test.
            return (RevitHost.Program.Main(new[] { Path.Combine(Root, manifest), modelPath }), output.ToString());
        }
        finally
        {
            Console.SetIn(oldIn);
            Console.SetOut(oldOut);
            File.Delete(modelPath);
        }
    }

    /// <summary>
    /// Ids follow file order: A is 1, B is 2 and the three-faced Wall is 3.
    /// </summary>
    private const string Model = "Material A\nMaterial B\nElement 3 Wall\n";

    /// <summary>
    /// revit_tester's command is expected to paint with B and the sample's with A; picking faces 0
    /// and 2 of element 3 leaves face 1, which must not be listed.
    /// </summary>
    [Theory]
    [InlineData(RevitTester, "B")]
    [InlineData(PaintSample, "A")]
    public void EachCommandPaintsThePickedFacesWithItsMaterial(string manifest, string material)
    {
        (int exitCode, string output) = Run(manifest, Model, "3:0 3:2\n");
        Assert.Equal(0, exitCode);
        Assert.Contains("Succeeded", output);
        Assert.Contains("Element 3 face 0: " + material, output);
        Assert.Contains("Element 3 face 2: " + material, output);
        Assert.DoesNotContain("face 1", output);
    }

    [Fact]
    public void CancellingThePickPaintsNothing()
    {
        (int exitCode, string output) = Run(RevitTester, Model, "\n");
        Assert.Equal(0, exitCode);
        Assert.Contains("Cancelled", output);
        Assert.DoesNotContain("Element 3 face", output);
    }

    [Fact]
    public void PaintSampleFailsWithoutMaterialsAndPaintsNothing()
    {
        (int exitCode, string output) = Run(PaintSample, "Element 3 Wall\n", "3:0\n");
        // Exit code 1 comes only from an exception reaching the host, since a command returning
        // Failed would still give 0; with no Material lines the wall gets id 1, hence the check on
        // element 1's faces.
        Assert.Equal(1, exitCode);
        Assert.Contains("Failed: ", output);
        Assert.DoesNotContain("Element 1 face", output);
    }
}
