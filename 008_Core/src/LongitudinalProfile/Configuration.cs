using System;

namespace Core.LongitudinalProfile
{
    /// <summary>
    /// Configurations
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Config file
        /// </summary>
        static FENNEVAN.Configurations  config = new FENNEVAN.Configurations( Core.Configuration.AppDataFolder + "Profile.config");
        /// <summary>
        /// Flip the graph or not
        /// </summary>
        public static bool IsFlip { get { return NORRETO.String.Bool(config.Get("IsFlip")); } set { config.Set("IsFlip", value.ToString()); } }
        /// <summary>
        /// Unset keys are read through NORRETO.String.Numeric and Bool, so these values depend on how
        /// those helpers treat missing text.
        /// </summary>
        public static double DisplayRange { get { return NORRETO.String.Numeric(config.Get("DisplayRange")); } set { config.Set("DisplayRange", value.ToString()); } }
        /// <summary>
        /// Offset of joint
        /// </summary>
        public static double JointOffset { get { return NORRETO.String.Numeric(config.Get("JointOffset")); } set { config.Set("JointOffset", value.ToString()); } }

        public static double FaultingDistance { get { return NORRETO.String.Numeric(config.Get("FaultingDistance")); } set { config.Set("FaultingDistance", value.ToString()); } }
        /// <summary>
        /// joint will find by this word
        /// </summary>
        public static string JointKeyword { get { return config.Get("JointKeyword"); } set { config.Set("JointKeyword", value); } }
    }
}
