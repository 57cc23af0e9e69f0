using UnityEngine;

namespace Assets.Scripts.LiteDb.Service
{
    /// <summary>
    /// The child's play time, kept under UserDefaultKey.TotalPlayTime; a parent ends the rest and
    /// resets it from the rest screen.
    /// </summary>
    public class StudyTimeService
    {
        private static StudyTimeService instance;

        public static StudyTimeService getInstance()
        {
            if (instance == null)
            {
                instance = new StudyTimeService();
            }
            return instance;
        }

        public void ResetPlayTime()
        {
            PlayerPrefs.SetInt(UserDefaultKey.TotalPlayTime, 0);
            PlayerPrefs.SetInt(UserDefaultKey.InRest, 0);
        }
    }
}
