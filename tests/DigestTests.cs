/*
 * Tests how digest values are built from their inputs: the genre byte from two levels, a range
 * read through a DigestPlayRange pointer, and PlugInInfo copying native strings and assigning from
 * another instance.
 */
using Ixtevik.TotalTV.Logic.Digest.BelviZa;
using Xunit;

namespace Ixtevik.TotalTV.Logic.Digest.Tests;

public unsafe class DigestTests
{
    [Fact]
    public void DetectorInputMapsTheGenreLevels()
    {
        // Levels 3 and 4 give 3*16+4 = 52. A second level of 16 is held to 15, giving 63. A first
        // level of 16 gives 255.
        Assert.Equal(52, new DigestDetectorInput("v.ts", "a.ts", 3, 4, 60).genre_);
        Assert.Equal(3 * 16 + 15, new DigestDetectorInput("v.ts", "a.ts", 3, 16, 60).genre_);
        Assert.Equal(255, new DigestDetectorInput("v.ts", "a.ts", 16, 4, 60).genre_);
    }

    [Fact]
    public void RangeIsReadFromTheNativePlayRange()
    {
        var native = new DigestPlayRange { begin = 1200, end = 4800 };

        var range = new DigestRange(&native);

        Assert.Equal(1200u, range.begin_);
        Assert.Equal(4800u, range.end_);
    }

    [Fact]
    public void PlugInInfoIsCopiedFromNativeStringsAndAssigned()
    {
        PlugInInfo info;
        fixed (char* name = "Detector", copyright = "(c) Owner", version = "1.2")
        {
            info = new PlugInInfo(name, copyright, version);
        }
        var copy = new PlugInInfo();

        Assert.Same(copy, copy.Assign(info));
        Assert.Equal(new[] { "Detector", "(c) Owner", "1.2" }, new[] { copy.plugInName_, copy.plugInCopyrightName_, copy.plugInVersion_ });
        // Assigning an instance to itself returns it and leaves the name unchanged.
        Assert.Same(copy, copy.Assign(copy));
        Assert.Equal("Detector", copy.plugInName_);
    }
}
