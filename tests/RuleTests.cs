using PDFConvert.bllBase;
using PDFConvert.bllConvert;
using Xunit;
using F = PDFConvert.bllConvert.Fconstant.FORMAT;

namespace PDFConvert.Tests
{
  /// <summary>The rules the functions rest on: page ranges, accepted file types, the licence check.</summary>
  public class RuleTests
  {
    [Fact]
    public void PageRangesAreNormalisedExpandedAndClipped()
    {
      // Ranges are sorted and merged, reversed ones turned round, and the full-width comma
      // accepted: "5， 3-1" gives "1-3,5"; a semicolon is kept.
      Assert.Equal("1-3,5", Fpagenum.strMergeNum("5， 3-1", true));
      Assert.Equal("1-2;4", Fpagenum.strMergeNum("2,1;4", true));
      Assert.Equal("All", Fpagenum.strMergeNum("All", true));
      Assert.Equal(new[] { 1, 2, 3, 5 }, Fpagenum.GetPage("1-3,5", 10, "All"));
      // Pages past the count are clipped: 2-9 of 3 pages gives 2 and 3; All or empty gives null.
      Assert.Equal(new[] { 2, 3 }, Fpagenum.GetPage("2-9", 3, "All"));
      Assert.Null(Fpagenum.GetPage("All", 10, "All"));
      Assert.Null(Fpagenum.GetPage("", 10, "All"));
      // Gives the pages left out: 2-3 of 5 leaves "1,4-5", All leaves "".
      Assert.Equal("1,4-5", Fpagenum.numberDeduction("2-3", "All", 5));
      Assert.Equal("", Fpagenum.numberDeduction("All", "All", 5));
    }

    [Fact]
    public void SplitBlocksAndOddEvenPages()
    {
      Assert.Equal("5-6", Fpagenum.analyzeInterval(5, 6, 3));
      // A start past the last page gives an empty block.
      Assert.Equal("", Fpagenum.analyzeInterval(7, 6, 3));
      Assert.Equal("3", Fpagenum.analyzeOddEven(3, true));
      Assert.Equal("", Fpagenum.analyzeOddEven(4, true));
      Assert.Equal(Fconstant.tsplitpagemode.splitpagemode1, (Fconstant.tsplitpagemode)1);
    }

    [Fact]
    public void EachFunctionAcceptsItsOwnSourceTypes()
    {
      Assert.Equal(F.Word, default(F));
      Assert.True(Fconstant.IsMatched(".PDF", F.Word));
      Assert.True(Fconstant.IsMatched(".XLSX", F.Word));
      Assert.False(Fconstant.IsMatched(".DOCX", F.Word));
      Assert.True(Fconstant.ChekFileExt(".docx", F.PDF));
      Assert.False(Fconstant.ChekFileExt(".xlsx", F.PDF));
      Assert.True(Fconstant.ChekFileExt(".tif", F.IMG2PDF));
      Assert.True(Fconstant.ChekFileExt(".caj", F.XPS2PDF));
      Assert.True(Fconstant.ChekFileExt(".mobi", F.tEPUB));
      Assert.False(Fconstant.ChekFileExt(".epub", F.tEPUB));
      Assert.False(Fconstant.ChekFileExt(".docx", F.PDFMerge));
      Assert.Equal(Fconstant.picFormat.Jpeg, (Fconstant.picFormat)3);
    }

    [Fact]
    public void LicenceRefusesAnEmptyOrWrongCode()
    {
      reg licence = new reg();
      // The machine code is always 16 uppercase hex digits.
      Assert.Matches("^[0-9A-F]{16}$", licence.machine_code);
      // Both an empty code and one of plausible shape must leave the program unregistered.
      foreach (string code in new[] { "", "ABCDE-12345-ABCDE-12345" })
      {
        App.Ui(() => { new ini_config("config.ini"); licence.write_reg_code(code); });
        Assert.False(licence.Is_Reg());
      }
    }
  }
}
