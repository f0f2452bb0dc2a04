using System.Collections.Generic;
using System.Xml;
using Xunit;

public class KeywordTableTests
{
    [Fact]
    public void ResetThenLanguageGivesEveryKindItsSpelling()
    {
        AppState.Messages.Add("old");
        AppState.ResetKeywords();

        Assert.Empty(AppState.Messages);
        Assert.Equal(28, AppState.Keywords.Count);
        KeywordEntry language = AppState.Keywords[AppState.KeywordKind.LanguageQuery];
        Assert.Equal("S40781", language.Keyword);
        Assert.Equal("S40781", language.Spelling);

        List<KeywordEntry> sent = new List<KeywordEntry>
        {
            new KeywordEntry("S40728", "models"),
            new KeywordEntry("unknown", "nothing")
        };
        AppState.ApplyLanguage(null, sent);

        Assert.Equal("models", AppState.Keywords[AppState.KeywordKind.ModelQuery].Spelling);
        Assert.Equal("S40781", AppState.Keywords[AppState.KeywordKind.LanguageQuery].Spelling);
        Assert.Equal((AppState.KeywordKind)28, sent[1].Kind);
        Assert.Equal(28, AppState.Keywords.Count);
    }
}

public class ConfigNodeTests
{
    // Element names: S52867 node, S48377 group, S52875 value, S52978 keyword.
    // Attributes: S33722 name, S48048 title or value, S48380 spelling.
    private const string Tree =
        "<S52867 S33722='root' S48048='Root'>" +
        "  <S52978 S33722='S40728'><x S48380='first'/></S52978>" +
        "  <S52875 S33722='unit' S48048='root-unit'/>" +
        "  <S48377 S33722='group' S48048='G'><S52875 S33722='unit' S48048='group-unit'/><S52875 S33722='context' S48048='group-context'/></S48377>" +
        "  <S52867 S33722='empty' S48048='E'/>" +
        "  <S52867 S33722='words' S48048='W'><S52978 S33722='other' S48048=''><x S48380='second'/></S52978></S52867>" +
        "  <S52867 S33722='child' S48048='C'>" +
        "    <S52875 S33722='deep' S48048='deep-value'><p S33722='pn' S48048='pv'/></S52875>" +
        "    <S48377 S33722='inner' S48048='I'/>" +
        "  </S52867>" +
        "</S52867>";

    private static ConfigNode Parse(out List<KeywordEntry> keywords)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(Tree);
        keywords = new List<KeywordEntry>();
        return ConfigNode.Parse(doc.DocumentElement, ref keywords);
    }

    [Fact]
    public void ParseDropsEmptyNodesAndCollectsKeywordsFlat()
    {
        List<KeywordEntry> keywords;
        ConfigNode root = Parse(out keywords);

        Assert.Equal("root", root.Name);
        Assert.Single(root.Children);
        Assert.Equal("child", root.Children[0].Name);
        Assert.Equal(new[] { "first", "second" }, keywords.ConvertAll(k => k.Spelling));
        Assert.Equal(AppState.KeywordKind.ModelQuery, keywords[0].Kind);
        NamedValue deep = root.Children[0].Values[0];
        Assert.Equal("pn", deep.ParamName);
        Assert.Equal("pv", deep.ParamValue);
        Assert.Null(root.Values[0].ParamName);
    }

    [Fact]
    public void FindSearchesValuesThenGroupsThenChildren()
    {
        List<KeywordEntry> keywords;
        ConfigNode root = Parse(out keywords);

        Assert.Equal("root-unit", root.FindValue("unit").Value);
        Assert.Equal("group-context", root.FindValue("context").Value);
        Assert.Equal("deep-value", root.FindValue("deep").Value);
        Assert.Null(root.FindValue("group"));
        Assert.Equal("I", root.FindGroup("inner").Value);
        Assert.Null(root.FindGroup("deep"));
    }

    [Fact]
    public void ResolveLinesNameWhatIsMissing()
    {
        List<KeywordEntry> keywords;
        ConfigNode root = Parse(out keywords);
        string unit = "kept", context = "kept", extra = "kept";

        Assert.Equal(new[] { "S47665", "S39105nogroupS39105", "S33532" }, root.ResolveValue("nogroup", "unit", ref unit));
        Assert.Equal("kept", unit);
        Assert.Equal(new[] { "S47665", "S39105nogroupS39105", "S33532" }, root.BuildGroupLines("nogroup"));
        Assert.Empty(root.BuildGroupLines("group"));

        Assert.Empty(root.ResolveValue("group", "deep", ref unit));
        Assert.Equal("deep-value", unit);

        List<string> lines = root.ResolveValuePair("group", "nounit", ref unit, "nocontext", ref context);
        Assert.Equal(new[] { "S52988", "S39105nounitS39105", "S33532", "S52988", "S39105nocontextS39105", "S33532" }, lines);

        lines = root.ResolveValueTriple("group", "", ref unit, "context", ref context, "noextra", ref extra);
        Assert.Equal(new[] { "S52988", "S39105noextraS39105", "S33532" }, lines);
        Assert.Equal("group-context", context);
        Assert.Equal("kept", extra);
    }
}
