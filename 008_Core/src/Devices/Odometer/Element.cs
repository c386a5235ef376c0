/*
 * One odometer sample: a timestamp key, a cumulative pulse count and a speed, stored in the
 * message as "pulse,speed" with the speed to two decimals, e.g. 1234 and 45.678 give "1234,45.68".
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Core.Data;

namespace Core.Devices.Odometer
{
    /// <summary>
    /// Odometer element
    /// </summary>
    public class Element : Core.Data.AbElement
    {
        public Element(int pulse, double time) //保存數據
        {
            // The key is the current time in ticks, taken at construction.
            key = System.DateTime.Now.Ticks;
            this.pulse = pulse;
            speed = time;
            ComposeMessage();
        }
        public Element(string key, string message)
        {
            this.key = System.Convert.ToInt64(key);
            this.message = message;
            DecomposeMessage();
        }
        /// <summary>
        /// Does not compose the message, unlike the first constructor.
        /// </summary>
        public Element(long key, int distance, double time)
        {
            this.key = key;
            this.pulse = distance;
            this.speed = time;
        }

        private int pulse;
        public int Pulse { get { return pulse; } }
        private double speed;
        public double Speed { get { return speed; } }

        public override string ComposeMessage()
        {
            return this.message = pulse.ToString() + "," + speed.ToString("0.00");
        }
        public override void DecomposeMessage()
        {
            // A message without a comma sets only the pulse, and speed stays 0.
            if (message.Contains(","))
            {
                string[] substring = message.Split(',');
                pulse = Convert.ToInt32(substring[0]);
                speed = Convert.ToDouble(substring[1]);
            }
            else pulse = Convert.ToInt32(message);
        }
        protected override string MessageHeader()
        { return "Pulse,Speed"; }
    }
}
