/*
 * Holds the three home page lists, which start empty so they can be iterated before setDataInfo
 * runs.
 */
using System.Collections.Generic;

/// <summary>
/// 首页数据(app/index/index)：内容列表、推荐列表和位置列表。
/// </summary>
public class MainInfo
{
    public IList<MainDataInfo> DataList = new List<MainDataInfo>();
    public IList<MainRecommendInfo> RecommendList = new List<MainRecommendInfo>();
    public IList<MainPositionInfo> PositionList = new List<MainPositionInfo>();

    public void setDataInfo(IList<MainDataInfo> dataList, IList<MainRecommendInfo> recommendList, IList<MainPositionInfo> positionList)
    {
        // The lists are stored by reference, so a null argument replaces the empty default with
        // null.
        this.DataList = dataList;
        this.RecommendList = recommendList;
        this.PositionList = positionList;
    }
}
