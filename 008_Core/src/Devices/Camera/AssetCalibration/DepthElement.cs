using System;
using System.Collections;
using System.Collections.Generic;

using NORRETO;

namespace Core.Devices.Camera.AssetCalibration
{
    public class DepthElement
    {
        public float Y
        {
            get { return y; }
        }
        double depth;
        public double Depth
        {
            get { return depth; }
        }
        string name;
        public string Name
        {
            get { return name; }
        }
        #region Constructor
        private float y;
        public DepthElement()
        {
            Create("CalibrateAsset",0,0);
        }
        public DepthElement(string name, float y, double depth)
        {
            Create(name,y,depth);
        }
        public char Separater
        {
            get { return ':';  }
        }
        /// <summary>
        /// Created with the specific sting format.
        /// </summary>
        /// <param name="text">The specific string format.</param>
        public DepthElement(string text)
        {
            // Format is "name:y:depth", the same as ToString writes. Numbers parse with the
            // current culture.
            string[] s = text.Split(Separater);
            name = s[0];
            y = (float)Convert.ToDouble(s[1]);
            depth = Convert.ToDouble(s[2]);
        }
        private void Create(string name, float y, double depth)
        {
            this.y = y;
            this.depth = depth;
            this.name = name;
        }
        #endregion

        #region Method
        /// <summary>
        /// Returns the string with the format "Name:Y Value:Depth" for saving data.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return name + Separater + y + Separater + depth;
        }
        #endregion

    }
    public class CompareDepthElement : Comparer<DepthElement>
    {
        /// <summary>
        /// Returns the result of comparing two value.
        /// </summary>
        /// <param name="x">First value.</param>
        /// <param name="y">Second value.</param>
        /// <returns>IComparer interface.</returns>
        public override int Compare(DepthElement x, DepthElement y)
        {
            // Orders by Y ascending; depth and name are not compared.
            return (x.Y - y.Y > 0 ? 1 : (x.Y == y.Y) ? 0 : -1);
        }
    }
}
