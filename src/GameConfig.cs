/*
 * A singleton that holds the game's display strings for each language. Each language has a table
 * keyed by enGameString, and all three tables are filled in the private constructor. GetGameString
 * looks up a key in the table for curLanguage, so both the language and the key must have been
 * added.
 */
using System.Collections.Generic;

public class GameConfig
{
    public static GameConfig singleton = new GameConfig();

    public Dictionary<enLanguage, Dictionary<enGameString, string>> allLanguageStrings = new Dictionary<enLanguage, Dictionary<enGameString, string>>();

    public Dictionary<enGameString, string> smp = new Dictionary<enGameString, string>();
    public Dictionary<enGameString, string> tw = new Dictionary<enGameString, string>();
    public Dictionary<enGameString, string> eng = new Dictionary<enGameString, string>();

    public enLanguage curLanguage;

    private GameConfig()
    {
        // The public per-language dictionaries are added by reference, so any entries added to
        // them later are also found through allLanguageStrings.
        allLanguageStrings.Add(enLanguage.CH, smp);
        allLanguageStrings.Add(enLanguage.CH_FT, tw);
        allLanguageStrings.Add(enLanguage.EN, eng);

        #region simple
        smp.Add( enGameString.GameEndTimeOut , "亲，你的动作太慢了");

        smp.Add(enGameString.GameEndErrorButton, "亲，说好的扇耳光呢");

        smp.Add(enGameString.QuitText, "亲，你不玩儿了么？");

        #endregion

        #region tw
        tw.Add(enGameString.GameEndTimeOut, "親，你的動作太慢了");

        tw.Add(enGameString.GameEndErrorButton, "親，說好的扇耳光呢");

        tw.Add(enGameString.QuitText, "親，你不玩兒了麼？");

        #endregion

        #region english
        eng.Add(enGameString.GameEndTimeOut, "Dear, you're too slow");

        eng.Add(enGameString.GameEndErrorButton, "Dear, Wrong button");

        eng.Add(enGameString.QuitText, "Dear,You don't play?");
        #endregion
    }

    public string GetGameString( enGameString str )
    {
        // The dictionary indexers throw KeyNotFoundException if the language or the key is
        // missing.
        return allLanguageStrings[curLanguage][str];
    }

}
