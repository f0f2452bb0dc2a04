/// <summary>
/// Pairs a keyword with its spelling and classifies the keyword into an AppState.KeywordKind by its
/// position among the strings looked up for KeywordIds. The kind is fixed in the constructor, so
/// later spelling changes do not affect it.
/// </summary>
class KeywordEntry
{
    #region Fields

    private string _spelling;
    private AppState.KeywordKind _kind;
    private string _keyword;

    //Keyword strings, listed in the order of their kinds
    internal static readonly int[] KeywordIds = new int[]
    {
        40728, 40714, 40826, 40768, 40781, 40866, 40879, 40835, 40946, 40932,
        40912, 33084, 32917, 33044, 32901, 32932, 32951, 32869, 32791, 40900,
        32803, 32777, 32863, 33010, 32996, 52974, 33032, 32960
    };

    #endregion

    #region Constructor
    public KeywordEntry(string keyword, string spelling)
    {
        this.Keyword = keyword;
        this.Spelling = spelling;

        //A keyword that matches none of the list gets the kind after the last listed one
        this.Kind = (AppState.KeywordKind)KeywordIds.Length;

        // Linear scan where the first match wins: a keyword equal to the string for the third id
        // gets kind 2, and one matching nothing keeps kind 28, the array's length.
        for (int i = 0; i < KeywordIds.Length; i++)
        {
            if (this.Keyword == StringResources.LookupString(KeywordIds[i]))
            {
                this.Kind = (AppState.KeywordKind)i;
                break;
            }
        }
    }
    #endregion

    #region Properties

    public string Spelling
    {
        get { return _spelling; }
        protected set { _spelling = value; }
    }

    public AppState.KeywordKind Kind
    {
        get { return _kind; }
        protected set { _kind = value; }
    }

    public string Keyword
    {
        get { return _keyword; }
        protected set { _keyword = value; }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Changes only the spelling; Keyword and Kind stay as the constructor computed them.
    /// </summary>
    public void SetSpelling(string spelling)
    {
        this.Spelling = spelling;
    }
    #endregion
}
