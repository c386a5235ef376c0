using System;

namespace Core.Devices.GPS.NMEA
{
	/// <summary>
	/// NMEA message that is not instantiated through a known sentence, e.g. to create an Element from a position only
	/// </summary>
	public class Unknown : NMEAMessage
	{
		protected double gpsDistance;
		
		public static string SentenceID
		{
			get { return "Unknown"; }
		}
		
		public double GPSDistance
		{
			get { return gpsDistance; }
		}
		
		/// <summary>
		/// Builds a message from a position alone; every other field keeps its base default.
		/// </summary>
		public Unknown(double lat, double lon)
		{
			latitude = lat;
			longitude = lon;
		}
		
		public Unknown(string UTCTime, string Latitude, string Longitude, string Altitude,
		                 string FixType, string SatsUsedInFix, string HDOP,string GPSSpeed, string GPSDistance)
		{
			// Every field is parsed from text through NORRETO.String.Numeric, and satellites are
			// truncated to an int.
			latitude = NORRETO.String.Numeric(Latitude);
			longitude = NORRETO.String.Numeric(Longitude);
			altitude = NORRETO.String.Numeric(Altitude);
			hdop = NORRETO.String.Numeric(HDOP);
			satellitesUsed = (int)NORRETO.String.Numeric(SatsUsedInFix);
			speed = NORRETO.String.Numeric(GPSSpeed);
			gpsDistance = NORRETO.String.Numeric(GPSDistance);
		}

	}
}
