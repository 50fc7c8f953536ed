namespace prinolio.language
{
    /// <summary>
    /// Language codes, the values of g.Lang (0 Chinese, 1 English, 2 Japanese).
    /// </summary>
    public enum Languages : byte
    {
        Chinese = 0,
        English = 1,
        Japan = 2,
    }
}
