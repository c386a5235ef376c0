using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Core.Data;
using Core.Enum;

namespace Core.Distress
{
    /// <summary>
    /// The rating (distress) database: one DistressElement per rated pavement frame, keyed like the
    /// frame. Its files end in ".rate"; it is named after its file, so SurveyDatabase2.RatingDB
    /// finds the "...ManualRatingInfo" one.
    /// </summary>
    public class Database : AbDatabase
    {
        public Database()
        {
            description = "This file contains the rated distresses of the pavement images.";
        }

        public override DatabaseType DatabaseType { get { return DatabaseType.Distress; } }

        public override AbElement ElementExample { get { return new DistressElement(0); } }

        public override string Extension { get { return ".rate"; } }

        public override bool IsDatabase(FileInfo file)
        {
            return file.Extension.ToLower() == Extension;
        }

        public override string UniqueName
        {
            get { return fileInfo == null ? base.UniqueName : Path.GetFileNameWithoutExtension(fileInfo.Name); }
            set { base.UniqueName = value; }
        }

        /// <summary>
        /// Rebuilds a file whose records don't match its count: one element per camera frame, the
        /// rated one where a record has that frame's key, else an empty one. Without frames only
        /// the records that were read are kept. The result is saved.
        /// </summary>
        public void FixCorruptedFile(ArrayList cameraFrames)
        {
            ArrayList records = new ArrayList();
            foreach (AbElement element in datalist)
                if (element != null) records.Add(element);
            if (cameraFrames != null)
            {
                Dictionary<long, AbElement> rated = new Dictionary<long, AbElement>();
                foreach (AbElement element in records) rated[element.Key] = element;
                records.Clear();
                foreach (AbElement frame in cameraFrames)
                    records.Add(rated.ContainsKey(frame.Key) ? rated[frame.Key] : new DistressElement(frame.Key));
            }
            datalist.Clear();
            datalist.AddRange(records);
            isEdited = true;
            isReadOnly = false;
            openError = Error.NULL;
            Save();
        }

        public override void ClearExtraSetting() { }

        public override void Config(Dictionary<string, string> prop) { }

        protected override bool SetElement(string[] substring)
        {
            try
            {
                Set(System.Convert.ToInt32(substring[0]), new DistressElement(substring[1], substring[2]));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// An ARRB line is "key|message", as in the ROSY data section.
        /// </summary>
        protected override bool SetElement2(string filenameAndLine)
        {
            string[] substring = filenameAndLine.Split('|');
            if (substring.Length < 3) return false;
            Add(new DistressElement(substring[1], substring[2]));
            return true;
        }

        protected override void SetInitValue(string[] substring)
        {
            initValue = new DistressElement(substring[0], substring[1]);
        }

        protected override void ConvertDatabase() { }

        protected override bool DatabaseExtraSetting() { return true; }

        protected override void DatabaseExtraSetting2() { }

        protected override bool FileNotExisted() { return false; }
    }
}
