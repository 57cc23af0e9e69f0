/// <summary>
/// 一课中要学的一个汉字。
/// </summary>
public class ChineseInfo
{
    public int wordId;//字的编号,写字场景名以它结尾
    public string word;//汉字
}
