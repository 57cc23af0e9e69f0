using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CCWrite
{
    /// <summary>
    /// The stroke data of the character written in this scene: for each stroke, in writing order,
    /// the check points the child's tracing must cover (world positions). Read on first use from a
    /// JSON text asset under Resources:
    /// { "strokes": [ { "points": [ { "x": -1.0, "y": 0.5 }, { "x": 1.0, "y": 0.5 } ] }, ... ] }
    /// </summary>
    public class DBAccess : MonoBehaviour
    {
        /// <summary>
        /// Resources path of the data; empty means "CCWrite/" + the active scene's name, e.g.
        /// Resources/CCWrite/writescene_12.json for the write scene of word 12.
        /// </summary>
        public string path = "";

        /// <summary>
        /// The share of a stroke's check points that makes it done, as PaintController accepts a
        /// stroke.
        /// </summary>
        private const float DONE_PROGRESS = 0.4f;

        private List<Vector3[]> cache;

        /// <summary>
        /// The check points of each stroke, by stroke index.
        /// </summary>
        public List<Vector3[]> dataCache
        {
            get
            {
                if (cache == null)
                {
                    cache = Load();
                }
                return cache;
            }
        }

        /// <summary>
        /// The number of strokes of the character.
        /// </summary>
        public int Count
        {
            get { return dataCache.Count; }
        }

        /// <summary>
        /// When the checker's stroke is done, moves it on to the next stroke (checkData set and
        /// reset) and gives finished false; when that was the last stroke, gives finished true. A
        /// stroke not yet done leaves the checker as it is, with finished false.
        /// </summary>
        public void UpdateDB(PainterProgressChecker checker, out bool finished)
        {
            finished = false;
            if (checker.Progress < DONE_PROGRESS)
            {
                return;
            }
            int index = dataCache.IndexOf(checker.checkData);
            if (index + 1 < Count)
            {
                checker.checkData = dataCache[index + 1];
                checker.Reset();
            }
            else
            {
                finished = true;
            }
        }

        private List<Vector3[]> Load()
        {
            List<Vector3[]> strokes = new List<Vector3[]>();
            string dataPath = string.IsNullOrEmpty(path) ? "CCWrite/" + SceneManager.GetActiveScene().name : path;
            TextAsset asset = Resources.Load<TextAsset>(dataPath);
            if (asset == null)
            {
                Debug.LogError("DBAccess: no stroke data at Resources/" + dataPath);
                return strokes;
            }
            StrokeFile file = JsonUtility.FromJson<StrokeFile>(asset.text);
            if (file == null || file.strokes == null)
            {
                return strokes;
            }
            for (int i = 0; i < file.strokes.Count; i++)
            {
                List<StrokePoint> points = file.strokes[i].points ?? new List<StrokePoint>();
                Vector3[] checkPoints = new Vector3[points.Count];
                for (int j = 0; j < points.Count; j++)
                {
                    checkPoints[j] = new Vector3(points[j].x, points[j].y, 0f);
                }
                strokes.Add(checkPoints);
            }
            return strokes;
        }

        [Serializable]
        private class StrokeFile
        {
            public List<Stroke> strokes;
        }

        [Serializable]
        private class Stroke
        {
            public List<StrokePoint> points;
        }

        [Serializable]
        private class StrokePoint
        {
            public float x;
            public float y;
        }
    }
}
