/*
 * Supplies fixed per-level display data for four level categories, looked up by category id and
 * 1-based level id. GetUIConfig first checks a per-instance dictionary. On a miss, or when the
 * cached list is null or empty, it calls GetItemUIList, which picks one of four builder methods by
 * category id. Each builder creates ten entries in level order and fills their animation and
 * bottom-sprite resource paths through GetAnimPath and GetButtomName, so all those paths follow
 * one naming scheme. A built list is cached, so each of the four categories is built once per
 * service instance.
 */
using System.Collections.Generic;

public class LevelItemService
    {
        /// <summary>
        /// Cache of built lists keyed by category id. A key can map to null after GetUIConfig was
        /// asked for an id outside 1 to 4, and such a key goes through GetItemUIList again on every
        /// later lookup.
        /// </summary>
        IDictionary<int, IList<LevelItemUIInfo>> dicConfig;

        /// <summary>
        /// Lazily created shared instance. The constructor stays public, so a separately
        /// constructed service keeps its own cache and does not share this one.
        /// </summary>
        static LevelItemService instance;
        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static LevelItemService getInstance()
        {
            if (instance == null)
            {
                instance = new LevelItemService();
            }
            return instance;
        }

        /// <summary>
        /// Starts with an empty cache; nothing is built until GetUIConfig is first called for a
        /// category.
        /// </summary>
        public LevelItemService() 
        {
            dicConfig = new Dictionary<int, IList<LevelItemUIInfo>>();
        }

        /// <summary>
        /// Returns the entry for a 1-based level by indexing the cached or newly built list at
        /// levelId - 1. Valid input is category 1 to 4 and level 1 to 10, since each builder
        /// returns exactly ten entries. A level of 0 or above 10 falls outside the list, and the
        /// List indexer throws ArgumentOutOfRangeException. Example: GetUIConfig(2, 3) reads index
        /// 2 of the category 2 list, the entry with AnimPath "Animations/levelItems/category_2_3",
        /// BottomName "Sprites/LevelList/levellist_bottom5" and Position (-1130, -27, 1).
        /// </summary>
        public LevelItemUIInfo GetUIConfig(int categoryId, int levelId)
        {
            //判断当前内存中是否已经存在该种类型的数据
            if (dicConfig.ContainsKey(categoryId))
            {
                IList<LevelItemUIInfo> list = dicConfig[categoryId];
                // A cached non-empty list is served directly, so a category is built only once
                // while its list stays filled.
                if (list != null && list.Count > 0)
                {
                    return list[levelId-1];
                }

                //内存中存在这个种类的数据 但是 值为NULL 或者 Count为0
                list = GetItemUIList(categoryId);
                // The key already exists on this path, so the indexer overwrites the null or empty
                // entry; Add would throw on the duplicate key.
                dicConfig[categoryId] = list;
                return list[levelId-1];
            }
           
            IList<LevelItemUIInfo> uiList = GetItemUIList(categoryId);
            // Add is used only here because ContainsKey returned false above. The list is stored
            // before it is indexed, so it stays cached even when the level index turns out to be
            // out of range.
            dicConfig.Add(categoryId, uiList);
            return uiList[levelId-1];
        }

        /// <summary>
        /// Maps a category id to its builder. Every call builds a new list, so callers go through
        /// GetUIConfig to reuse the cached one.
        /// </summary>
        IList<LevelItemUIInfo> GetItemUIList(int categoryId)
        {
            IList<LevelItemUIInfo> uiList = null;
            switch (categoryId)
            {
                case 1:
                    uiList = GetCategory1();
                    break;
                case 2:
                    uiList = GetCategory2();
                    break;
                case 3:
                    uiList = GetCategory3();
                    break;
                case 4:
                    uiList = GetCategory4();
                    break;
                // Any id other than 1 to 4 leaves uiList null, and that null is what GetUIConfig
                // receives and stores.
                default:
                    break;
            }
            return uiList;
        }

        /// <summary>
        /// Builds the ten category 1 entries. In every builder the Position x values rise from
        /// level 1 to level 10 (here -1922 to 1917), y stays between -156 and -18, and z is always
        /// 1, so list order matches ascending x.
        /// </summary>
        IList<LevelItemUIInfo> GetCategory1() {
            IList<LevelItemUIInfo> list = new List<LevelItemUIInfo>();


            // Each entry takes its AnimPath from the same (category, level) pair as its slot, so
            // vo gets "Animations/levelItems/category_1_1". A new entry must keep that pair in
            // step with its place in the list.
            LevelItemUIInfo vo = new LevelItemUIInfo();
            vo.AnimPath = GetAnimPath(1, 1);
            vo.ArmatureName = "aiusuzxivu";
            vo.Position = new UnityEngine.Vector3(-1922, -69, 1);
            // BottomName picks one of the bottom sprites numbered 1 to 7. Most entries use type 1,
            // and only a few levels per category use another type.
            vo.BottomName = GetButtomName(1);
            // AnimX and AnimY are stored separately from Position. Across all four categories
            // AnimX stays between -16.6 and 13.2, and AnimY between 70.7 and 146.
            vo.AnimX = 0f;
            vo.AnimY = 78f;
            LevelItemUIInfo vo2 = new LevelItemUIInfo();
            vo2.AnimPath = GetAnimPath(1, 2);
            vo2.ArmatureName = "asiuuvxzvyu";
            vo2.Position = new UnityEngine.Vector3(-1492, -107, 1);
            vo2.BottomName = GetButtomName(1);
            vo2.AnimX = -7.89f;
            vo2.AnimY = 80.07f;
            LevelItemUIInfo vo3 = new LevelItemUIInfo();
            vo3.AnimPath = GetAnimPath(1, 3);
            vo3.ArmatureName = "iuzivxvty";
            vo3.Position = new UnityEngine.Vector3(-1105.5f, -59, 1);
            vo3.BottomName = GetButtomName(1);
            vo3.AnimX = 6f;
            vo3.AnimY = 114.4f;

            LevelItemUIInfo vo4 = new LevelItemUIInfo();
            vo4.AnimPath = GetAnimPath(1, 4);
            vo4.ArmatureName = "iooiafosfw";
            vo4.Position = new UnityEngine.Vector3(-670, -119.2f, 1);
            // Level 4 is the first category 1 entry off type 1: GetButtomName(3) yields
            // "Sprites/LevelList/levellist_bottom3". Levels 5 and 7 use types 7 and 6 below.
            vo4.BottomName = GetButtomName(3);
            vo4.AnimX = 8.9f;
            vo4.AnimY = 93.7f;

            LevelItemUIInfo vo5 = new LevelItemUIInfo();
            vo5.AnimPath = GetAnimPath(1, 5);
            vo5.ArmatureName = "oaosooiaofi";
            vo5.Position = new UnityEngine.Vector3(-214.2f, -69.2f, 1);
            vo5.BottomName = GetButtomName(7);
            vo5.AnimX = 0f;
            vo5.AnimY = 110.9f;

            LevelItemUIInfo vo6 = new LevelItemUIInfo();
            vo6.AnimPath = GetAnimPath(1, 6);
            vo6.ArmatureName = "auivxyvu";
            vo6.Position = new UnityEngine.Vector3(239.8f, -124, 1);
            vo6.BottomName = GetButtomName(1);
            vo6.AnimX = 11.9f;
            vo6.AnimY = 83;

            LevelItemUIInfo vo7 = new LevelItemUIInfo();
            vo7.AnimPath = GetAnimPath(1, 7);
            vo7.ArmatureName = "iausfuiwiscf";
            vo7.Position = new UnityEngine.Vector3(697.1f, -85, 1);
            vo7.BottomName = GetButtomName(6);
            vo7.AnimX = -15.3f;
            vo7.AnimY = 95f;

            LevelItemUIInfo vo8 = new LevelItemUIInfo();
            vo8.AnimPath = GetAnimPath(1, 8);
            vo8.ArmatureName = "aosvxvus";
            vo8.Position = new UnityEngine.Vector3(1136.5f, -112.4f, 1);
            vo8.BottomName = GetButtomName(1);
            vo8.AnimX = 0f;
            vo8.AnimY = 87.5f;

            LevelItemUIInfo vo9 = new LevelItemUIInfo();
            vo9.AnimPath = GetAnimPath(1, 9);
            vo9.ArmatureName = "asifuixuvi";
            vo9.Position = new UnityEngine.Vector3(1505.2f, -51.9f, 1);
            vo9.BottomName = GetButtomName(1);
            vo9.AnimX = 10f;
            vo9.AnimY = 87.6f;

            LevelItemUIInfo vo10 = new LevelItemUIInfo();
            vo10.AnimPath = GetAnimPath(1, 10);
            vo10.ArmatureName = "asfioivoss";
            vo10.Position = new UnityEngine.Vector3(1917f, -38f, 1);
            vo10.BottomName = GetButtomName(1);
            vo10.AnimX = 0f;
            vo10.AnimY = 110.8f;


            // Add order sets the index that GetUIConfig uses. vo goes to index 0 for level 1 and
            // vo10 to index 9 for level 10, so reordering these calls changes which data a level
            // receives.
            list.Add(vo);
            list.Add(vo2);
            list.Add(vo3);
            list.Add(vo4);
            list.Add(vo5);
            list.Add(vo6);
            list.Add(vo7);
            list.Add(vo8);
            list.Add(vo9);
            list.Add(vo10);
            return list;
        }

        /// <summary>
        /// Builds the ten category 2 entries the same way, with x from -1926.6 to 1903.8. Only
        /// level 3 uses a bottom other than type 1.
        /// </summary>
        IList<LevelItemUIInfo> GetCategory2() {
            IList<LevelItemUIInfo> list = new List<LevelItemUIInfo>();

            LevelItemUIInfo vo = new LevelItemUIInfo();
            vo.AnimPath = GetAnimPath(2, 1);
            vo.ArmatureName = "suaifuuauixv";
            vo.Position = new UnityEngine.Vector3(-1926.6f, -135f, 1);
            vo.BottomName = GetButtomName(1);
            vo.AnimX = 9.6f;
            vo.AnimY = 109.3f;

            LevelItemUIInfo vo2 = new LevelItemUIInfo();
            vo2.AnimPath = GetAnimPath(2, 2);
            vo2.ArmatureName = "asvjkxzvks";
            vo2.Position = new UnityEngine.Vector3(-1521, -67, 1);
            vo2.BottomName = GetButtomName(1);
            vo2.AnimX = 0f;
            vo2.AnimY = 91.1f;

            LevelItemUIInfo vo3 = new LevelItemUIInfo();
            vo3.AnimPath = GetAnimPath(2, 3);
            vo3.ArmatureName = "asyhvuyxvus";
            vo3.Position = new UnityEngine.Vector3(-1130, -27, 1);
            // GetButtomName(5) here is the only use of bottom type 5 in any category.
            vo3.BottomName = GetButtomName(5);
            vo3.AnimX = 10.3f;
            vo3.AnimY = 96.2f;

            LevelItemUIInfo vo4 = new LevelItemUIInfo();
            vo4.AnimPath = GetAnimPath(2, 4);
            vo4.ArmatureName = "ausfiyyfvu";
            vo4.Position = new UnityEngine.Vector3(-720, -103.3f, 1);
            vo4.BottomName = GetButtomName(1);
            vo4.AnimX = -10f;
            vo4.AnimY = 99.9f;

            LevelItemUIInfo vo5 = new LevelItemUIInfo();
            vo5.AnimPath = GetAnimPath(2, 5);
            vo5.ArmatureName = "asuvusfjjsfkj";
            vo5.Position = new UnityEngine.Vector3(-236.8f, -85.5f, 1);
            vo5.BottomName = GetButtomName(1);
            vo5.AnimX = 0f;
            vo5.AnimY = 95.1f;

            LevelItemUIInfo vo6 = new LevelItemUIInfo();
            vo6.AnimPath = GetAnimPath(2, 6);
            vo6.ArmatureName = "asuifvusifiu";
            vo6.Position = new UnityEngine.Vector3(186.6f, -153, 1);
            vo6.BottomName = GetButtomName(1);
            vo6.AnimX = 0f;
            vo6.AnimY = 122f;

            LevelItemUIInfo vo7 = new LevelItemUIInfo();
            vo7.AnimPath = GetAnimPath(2, 7);
            vo7.ArmatureName = "skcfskvxoi";
            vo7.Position = new UnityEngine.Vector3(633.5f, -88.4f, 1);
            vo7.BottomName = GetButtomName(1);
            vo7.AnimX = 0f;
            vo7.AnimY = 116.9f;

            LevelItemUIInfo vo8 = new LevelItemUIInfo();
            vo8.AnimPath = GetAnimPath(2, 8);
            vo8.ArmatureName = "asvuixvuyus";
            vo8.Position = new UnityEngine.Vector3(1074.5f, -76, 1);
            vo8.BottomName = GetButtomName(1);
            vo8.AnimX = 0f;
            vo8.AnimY = 83.1f;

            LevelItemUIInfo vo9 = new LevelItemUIInfo();
            vo9.AnimPath = GetAnimPath(2, 9);
            vo9.ArmatureName = "asuuxviiusiu";
            vo9.Position = new UnityEngine.Vector3(1498.4f, -110, 1);
            vo9.BottomName = GetButtomName(1);
            vo9.AnimX = -16.6f;
            vo9.AnimY = 116.8f;

            LevelItemUIInfo vo10 = new LevelItemUIInfo();
            vo10.AnimPath = GetAnimPath(2, 10);
            vo10.ArmatureName = "asifixvivs";
            vo10.Position = new UnityEngine.Vector3(1903.8f, -63, 1);
            vo10.BottomName = GetButtomName(1);
            vo10.AnimX = 0f;
            vo10.AnimY = 117.4f;


            list.Add(vo);
            list.Add(vo2);
            list.Add(vo3);
            list.Add(vo4);
            list.Add(vo5);
            list.Add(vo6);
            list.Add(vo7);
            list.Add(vo8);
            list.Add(vo9);
            list.Add(vo10);
            return list;
        }

        /// <summary>
        /// Builds the ten category 3 entries, with x from -1916 to 1952.6. Levels 4, 5, 7, 8 and 9
        /// use bottom types 2, 7, 3, 3 and 3; the rest use type 1.
        /// </summary>
        IList<LevelItemUIInfo> GetCategory3() {
            IList<LevelItemUIInfo> list = new List<LevelItemUIInfo>();

            LevelItemUIInfo vo = new LevelItemUIInfo();
            vo.AnimPath = GetAnimPath(3, 1);
            vo.ArmatureName = "asoixuivui";
            vo.Position = new UnityEngine.Vector3(-1916f, -127, 1);
            vo.BottomName = GetButtomName(1);
            vo.AnimX = 0f;
            vo.AnimY = 108.5f;
            LevelItemUIInfo vo2 = new LevelItemUIInfo();
            vo2.AnimPath = GetAnimPath(3, 2);
            vo2.ArmatureName = "aoifosifi";
            vo2.Position = new UnityEngine.Vector3(-1524, -95, 1);
            vo2.BottomName = GetButtomName(1);
            vo2.AnimX = 0f;
            vo2.AnimY = 114f;
            LevelItemUIInfo vo3 = new LevelItemUIInfo();
            vo3.AnimPath = GetAnimPath(3, 3);
            vo3.ArmatureName = "uiasifiiufuw";
            vo3.Position = new UnityEngine.Vector3(-1093.2f, -59.1f, 1);
            vo3.BottomName = GetButtomName(1);
            vo3.AnimX = -7.9f;
            vo3.AnimY = 102.88f;

            LevelItemUIInfo vo4 = new LevelItemUIInfo();
            vo4.AnimPath = GetAnimPath(3, 4);
            vo4.ArmatureName = "asfoifsi";
            vo4.Position = new UnityEngine.Vector3(-690.6f, -97.7f, 1);
            // Type 2 appears only here across the four categories.
            vo4.BottomName = GetButtomName(2);
            vo4.AnimX = -10.9f;
            vo4.AnimY = 102.3f;

            LevelItemUIInfo vo5 = new LevelItemUIInfo();
            vo5.AnimPath = GetAnimPath(3, 5);
            vo5.ArmatureName = "oasfsjkxvh";
            vo5.Position = new UnityEngine.Vector3(-252.7f, -90.7f, 1);
            vo5.BottomName = GetButtomName(7);
            vo5.AnimX = 0f;
            vo5.AnimY = 88.8f;

            LevelItemUIInfo vo6 = new LevelItemUIInfo();
            vo6.AnimPath = GetAnimPath(3, 6);
            vo6.ArmatureName = "saiufxytc";
            vo6.Position = new UnityEngine.Vector3(207.3f, -153, 1);
            vo6.BottomName = GetButtomName(1);
            vo6.AnimX = 0f;
            vo6.AnimY = 70.7f;

            LevelItemUIInfo vo7 = new LevelItemUIInfo();
            vo7.AnimPath = GetAnimPath(3, 7);
            vo7.ArmatureName = "ioaauisiifa";
            vo7.Position = new UnityEngine.Vector3(632.3f, -89.2f, 1);
            vo7.BottomName = GetButtomName(3);
            vo7.AnimX = -10.5f;
            vo7.AnimY = 107.4f;

            LevelItemUIInfo vo8 = new LevelItemUIInfo();
            vo8.AnimPath = GetAnimPath(3, 8);
            vo8.ArmatureName = "yufcuyasxycvt";
            vo8.Position = new UnityEngine.Vector3(1084.5f, -138, 1);
            vo8.BottomName = GetButtomName(3);
            vo8.AnimX = 0f;
            vo8.AnimY = 92.7f;

            LevelItemUIInfo vo9 = new LevelItemUIInfo();
            vo9.AnimPath = GetAnimPath(3, 9);
            vo9.ArmatureName = "auisfvxvtt";
            vo9.Position = new UnityEngine.Vector3(1475.1f, -42, 1);
            vo9.BottomName = GetButtomName(3);
            vo9.AnimX = 6.3f;
            vo9.AnimY = 130.2f;

            LevelItemUIInfo vo10 = new LevelItemUIInfo();
            vo10.AnimPath = GetAnimPath(3, 10);
            vo10.ArmatureName = "uaiscxuyvu";
            vo10.Position = new UnityEngine.Vector3(1952.6f, -118, 1);
            vo10.BottomName = GetButtomName(1);
            vo10.AnimX = -8.2f;
            vo10.AnimY = 126.8f;


            list.Add(vo);
            list.Add(vo2);
            list.Add(vo3);
            list.Add(vo4);
            list.Add(vo5);
            list.Add(vo6);
            list.Add(vo7);
            list.Add(vo8);
            list.Add(vo9);
            list.Add(vo10);
            return list;
        }

        /// <summary>
        /// Builds the ten category 4 entries, with x from -1942 to 1955. Levels 8 to 10 share
        /// bottom type 4, which no other category uses, and levels 1 to 7 use type 1.
        /// </summary>
        IList<LevelItemUIInfo> GetCategory4() {
            IList<LevelItemUIInfo> list = new List<LevelItemUIInfo>();

            LevelItemUIInfo vo = new LevelItemUIInfo();
            vo.AnimPath = GetAnimPath(4, 1);
            vo.ArmatureName = "avuyxzufuya";
            vo.Position = new UnityEngine.Vector3(-1942, -76, 1);
            vo.BottomName = GetButtomName(1);
            vo.AnimX = -10.1f;
            vo.AnimY = 118.1f;

            LevelItemUIInfo vo2 = new LevelItemUIInfo();
            vo2.AnimPath = GetAnimPath(4, 2);
            vo2.ArmatureName = "iuuviausf";
            vo2.Position = new UnityEngine.Vector3(-1522, -65, 1);
            vo2.BottomName = GetButtomName(1);
            vo2.AnimX = 7.9f;
            vo2.AnimY = 108.4f;

            LevelItemUIInfo vo3 = new LevelItemUIInfo();
            vo3.AnimPath = GetAnimPath(4, 3);
            vo3.ArmatureName = "auisfvxvjk";
            vo3.Position = new UnityEngine.Vector3(-1123, -115.1f, 1);
            vo3.BottomName = GetButtomName(1);
            vo3.AnimX = 0f;
            vo3.AnimY = 116.2f;

            LevelItemUIInfo vo4 = new LevelItemUIInfo();
            vo4.AnimPath = GetAnimPath(4, 4);
            vo4.ArmatureName = "ausfafyfy";
            vo4.Position = new UnityEngine.Vector3(-698.4f, -89.2f, 1);
            vo4.BottomName = GetButtomName(1);
            vo4.AnimX = 11.53f;
            vo4.AnimY = 105.95f;

            LevelItemUIInfo vo5 = new LevelItemUIInfo();
            vo5.AnimPath = GetAnimPath(4, 5);
            vo5.ArmatureName = "auysvuxuv";
            vo5.Position = new UnityEngine.Vector3(-250, -151.4f, 1);
            vo5.BottomName = GetButtomName(1);
            vo5.AnimX = 0f;
            vo5.AnimY = 146f;

            LevelItemUIInfo vo6 = new LevelItemUIInfo();
            vo6.AnimPath = GetAnimPath(4, 6);
            vo6.ArmatureName = "asixvioisf";
            vo6.Position = new UnityEngine.Vector3(191.3f, -114.6f, 1);
            vo6.BottomName = GetButtomName(1);
            vo6.AnimX = -8.71f;
            vo6.AnimY = 84.4f;

            LevelItemUIInfo vo7 = new LevelItemUIInfo();
            vo7.AnimPath = GetAnimPath(4, 7);
            vo7.ArmatureName = "auivshsjxg";
            vo7.Position = new UnityEngine.Vector3(726.7f, -58.3f, 1);
            vo7.BottomName = GetButtomName(1);
            vo7.AnimX = 0f;
            vo7.AnimY = 110.4f;

            LevelItemUIInfo vo8 = new LevelItemUIInfo();
            vo8.AnimPath = GetAnimPath(4, 8);
            vo8.ArmatureName = "aoiovioioasf";
            vo8.Position = new UnityEngine.Vector3(1225, -105, 1);
            vo8.BottomName = GetButtomName(4);
            vo8.AnimX = 0f;
            vo8.AnimY = 120.1f;

            LevelItemUIInfo vo9 = new LevelItemUIInfo();
            vo9.AnimPath = GetAnimPath(4, 9);
            vo9.ArmatureName = "asuivuyxuy";
            vo9.Position = new UnityEngine.Vector3(1640, -156, 1);
            vo9.BottomName = GetButtomName(4);
            vo9.AnimX = -12.3f;
            vo9.AnimY = 101f;

            LevelItemUIInfo vo10 = new LevelItemUIInfo();
            vo10.AnimPath = GetAnimPath(4, 10);
            vo10.ArmatureName = "asuifusuvx";
            vo10.Position = new UnityEngine.Vector3(1955, -18, 1);
            vo10.BottomName = GetButtomName(4);
            vo10.AnimX = 13.2f;
            vo10.AnimY = 105.55f;


            list.Add(vo);
            list.Add(vo2);
            list.Add(vo3);
            list.Add(vo4);
            list.Add(vo5);
            list.Add(vo6);
            list.Add(vo7);
            list.Add(vo8);
            list.Add(vo9);
            list.Add(vo10);
            return list;
        }

        /// <summary>
        /// Joins category and level without padding, so (4, 10) gives
        /// "Animations/levelItems/category_4_10". The returned path carries no file extension.
        /// </summary>
        string GetAnimPath(int categoryId, int levelId)
        {
            return "Animations/levelItems/category_" + categoryId + "_" + levelId;
        }

        /// <summary>
        /// Appends the type number directly, so GetButtomName(7) returns
        /// "Sprites/LevelList/levellist_bottom7". The builders pass only values 1 to 7, and the
        /// method itself checks no range.
        /// </summary>
        string GetButtomName(int typeId) {//typeId 1~7
            return "Sprites/LevelList/levellist_bottom" + typeId;
        }

    }
