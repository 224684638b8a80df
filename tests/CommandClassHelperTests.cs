using System.Linq;
using Autodesk.Revit.DB;
using revit_tester;
using Xunit;

public class CommandClassHelperTests
{
    [Fact]
    public void FindAndSortLevelsRisesByElevationWhateverTheOrder()
    {
        var document = new Document();
        // Levels go in out of elevation order with a Material between them, so the result must
        // both drop non-levels and sort by Elevation rather than keep id order.
        document.Add(new Level { Name = "Roof", Elevation = 20 });
        document.Add(new Material { Name = "Brick" });
        document.Add(new Level { Name = "Ground", Elevation = 0 });
        document.Add(new Level { Name = "First", Elevation = 10 });
        Assert.Equal(new[] { "Ground", "First", "Roof" }, CommandClass.FindAndSortLevels(document).Select(l => l.Name));
    }

    [Fact]
    public void GetElementsOfTypeNeedsBothCategoryAndClass()
    {
        var document = new Document();
        // Only the first element matches both filters; each of the other two shares just one of
        // category and class.
        document.Add(new FamilySymbol { Name = "both", Category = BuiltInCategory.OST_Stairs });
        document.Add(new FamilySymbol { Name = "other category", Category = BuiltInCategory.OST_StairsRailing });
        document.Add(new Element { Name = "other class", Category = BuiltInCategory.OST_Stairs });
        Assert.Equal(new[] { "both" }, CommandClass.GetElementsOfType(document, typeof(FamilySymbol), BuiltInCategory.OST_Stairs).Select(e => e.Name));
    }

    [Fact]
    public void FindElementByNameIsExactAndCaseSensitive()
    {
        var document = new Document();
        // The Level named Brick gets the lower id, so a lookup that ignored the class would return
        // it instead of the material.
        document.Add(new Level { Name = "Brick" });
        Element brick = document.Add(new Material { Name = "Brick" });
        Assert.Same(brick, CommandClass.FindElementByName(document, typeof(Material), "Brick"));
        // A different case and a prefix of the name both give null, so the match is ordinal and
        // over the whole name.
        Assert.Null(CommandClass.FindElementByName(document, typeof(Material), "brick"));
        Assert.Null(CommandClass.FindElementByName(document, typeof(Material), "Bric"));
    }

    [Fact]
    public void PluralSuffixIsEmptyOnlyForOne()
    {
        Assert.Equal("", CommandClass.PluralSuffix(1));
        // Zero takes the suffix too, so a count of 0 reads as plural.
        Assert.Equal("s", CommandClass.PluralSuffix(0));
        Assert.Equal("s", CommandClass.PluralSuffix(2));
    }
}
