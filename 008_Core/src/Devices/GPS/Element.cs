using System;
using Core.Data;
using System.Drawing;

namespace Core.Devices.GPS
{
	/// <summary>
	/// Each NMEA message is one element
	/// </summary>
	public class Element : AbElement
	{
		/// <summary>
		/// The bounds start inverted (min 99999, max 0), so the first positive coordinate sets both
		/// ends; they are shared by every Element until Reset.
		/// </summary>
		private static double minlat = 99999d;
		private static double minlon = 99999d;
		private static double maxlat = 0d;
		private static double maxlon = 0d;
		private NMEA.NMEAMessage nmea;
		private static int filterout = 0;
		/// <summary>
		/// -1 marks "no previous position"; the same value marks a blanked or unfixed point.
		/// </summary>
		private static double plat = -1.0d;
		private static double plon = -1.0d;
		private static double pplat = -1.0d;
		private static double pplon = -1.0d;
		private static bool b1 = true;
		private static bool b2 = true;
		private static Element pElement = null;
		
		/// <summary>
		/// Max Lat and Lon in the current data
		/// </summary>
		public static PointF Max
		{
			get{return new PointF((float)maxlat,(float)maxlon);}
		}
		
		/// <summary>
		/// Min Lat and Lon in the current data
		/// </summary>
		public static PointF Min
		{
			get{return new PointF((float)minlat,(float)minlon);}
		}
		
		public static int FilterOut
		{
			get { return filterout; }
		}
		
		/// <summary>
		/// Call before loading a new track, otherwise bounds, jump state and the filtered count
		/// carry over from the previous one.
		/// </summary>
		public static void Reset()
		{
			minlat = 99999d;
			minlon = 99999d;
			maxlat = 0d;
			maxlon = 0d;
			plat = -1.0d;
			plon = -1.0d;
			pplat = -1.0d;
			pplon = -1.0d;
			pElement = null;
			filterout = 0;
		}
		
		public Element(): base(){}
		
		/// <summary>
		/// Create Element from message
		/// </summary>
		/// <param name="message"></param>
		public Element(string message)
		{
			// The key is the creation time in ticks, so two elements made within one clock tick
			// can share a key.
			key = System.DateTime.Now.Ticks;
			this.message = message;
			
			DecomposeMessage();
		}
		
		/// <summary>
		/// One element from message and key
		/// </summary>
		/// <param name="key"></param>
		/// <param name="message"></param>
		public Element(string key, string message)
		{
			this.key = Convert.ToInt64(key);
			this.message = message;
			
			DecomposeMessage();
		}
		
		/// <summary>
		/// Element with a new Unknown NMEA, has key, has only Latitude and Longitude
		/// </summary>
		/// <param name="key"></param>
		/// <param name="lat"></param>
		/// <param name="lon"></param>
		public Element(string key,double lat, double lon)
		{
			this.key = Convert.ToInt64(key);
			nmea = new NMEA.Unknown(lat,lon);
			
			ComposeMessage();
		}
		
		/// <summary>
		/// Element after editing NMEA, has key
		/// </summary>
		/// <param name="key"></param>
		/// <param name="nmea"></param>
		public Element(string key, NMEA.NMEAMessage nmea)
		{
			this.key = Convert.ToInt64(key);
			this.nmea = nmea;
			
			ComposeMessage();
		}
		
		/// <summary>
		/// Compose message from an NMEA shell wrapper class
		/// </summary>
		/// <returns></returns>
		public override string ComposeMessage()
		{
			// An existing message text is kept; the NMEA wrapper is printed only when none is set.
			if( message == "" || message == null ) message = nmea.ToString();
			Filter();
			
			return message;
		}
		
		/// <summary>
		/// Composes an NMEA wrapper shell
		/// </summary>
		public override void DecomposeMessage()
		{
			if(message.Contains(GPS.NMEA.GPGGA.SentenceID))nmea = new GPS.NMEA.GPGGA(message);
			else if(message.Contains(GPS.NMEA.GPRMC.SentenceID))nmea = new GPS.NMEA.GPRMC(message);
			// Any other sentence carries no fix.
			else nmea = new GPS.NMEA.Unknown(-1.0d, -1.0d);
			Filter();
		}
		
		/// <summary>
		/// Bounds take the previous element, not this one, so an element blanked by the next call's
		/// filter never widens the box. Only values above zero count, which drops -1 markers and
		/// any negative coordinate.
		/// </summary>
		private static void MaxMin()
		{
			if(pElement == null || pElement.nmea == null) return;
			if(pElement.nmea.Latitude > 0.0d)
			{
				minlat = minlat > pElement.nmea.Latitude ? pElement.nmea.Latitude : minlat;
				maxlat = maxlat < pElement.nmea.Latitude ? pElement.nmea.Latitude : maxlat;
			}

			if(pElement.nmea.Longitude > 0.0d)
			{
				minlon = minlon > pElement.nmea.Longitude ? pElement.nmea.Longitude : minlon;
				maxlon = maxlon < pElement.nmea.Longitude ? pElement.nmea.Longitude : maxlon;
			}
		}
						
		
		/// <summary>
		/// Blanks the previous point when it jumped away from its neighbour and this point also
		/// jumps, both by 0.01 degrees or more on either axis. With 10.00, 10.50, 10.00 the middle
		/// point is set to -1,-1 and FilterOut rises by one.
		/// </summary>
		private void Filter()
		{
			double tlat = 0.0d;
			double tlon = 0.0d;
			bool f2 = false;
			// An unfixed point compares against the last fix and clears it, so the next point
			// falls back to the fix before that (pplat/pplon).
			if(nmea == null || ( nmea.Latitude == -1.0d && nmea.Longitude == -1.0d) ) // Not Fixed...
			{
				tlat = plat;
				tlon = plon;
				b2 = false;
				plat = -1.0d;
				plon = -1.0d;
			}
			else
			{
				tlat = nmea.Latitude;
				tlon = nmea.Longitude;
			}
		
			if(plat != -1.0d && plon != -1.0d)
			{
				if( Math.Abs(plat - tlat) < 0.01 && Math.Abs(plon - tlon) < 0.01 ) b2 = true;
				else b2 = false;
				f2 = ! b2;
				pplat = plat;
				pplon = plon;
				plat = nmea.Latitude;
				plon = nmea.Longitude;
			}
			else if(pplat != -1.0d && pplon != -1.0d)
			{
				if( Math.Abs(pplat - tlat) < 0.01 && Math.Abs(pplon - tlon) < 0.01 )  f2 = false;
				else f2 = true;
			}
			
			if( ! b1 && f2)
			{
				if(pElement != null)
				{
					pElement.FixLatLon(-1.0d,-1.0d);
					filterout++;
				}
			}
			
			// b1 carries this step's "close to previous" verdict into the next call.
			b1 = b2;
			plat = nmea.Latitude;
			plon = nmea.Longitude;
			
			MaxMin();
			pElement = this;
		}
		
		/// <summary>
		/// Replaces the wrapper rather than editing it, so every other field of a blanked point
		/// goes back to the Unknown defaults.
		/// </summary>
		private void FixLatLon(double lat, double lon)
		{
			nmea = new NMEA.Unknown(lat, lon);
		}
		
		protected override string MessageHeader()
		{
			return "Message";
		}
		
		/// <summary>
		/// The NMEA Wrapper Shell
		/// </summary>
		public NMEA.NMEAMessage NMEA
		{
			get { return nmea; }
		}
		
		/// <summary>
		/// The position in Latitude and Longitude from the NMEA Element
		/// </summary>
		public PointF Position
		{
			get { return new PointF((float)nmea.Latitude,(float)nmea.Longitude); }
		}
		
		#region Export Function Overides
		/// <summary>
		/// Columns must stay in the same order as ExportHeader; each row ends with a trailing
		/// comma.
		/// </summary>
		public override string ExportString(object[] objects)
		{
			string message = "";
			
			message += nmea.Altitude + ",";
			message += nmea.PositionFix + ",";
			message += nmea.SatellitesUsed + ",";
			message += nmea.Hdop + ",";
			message += nmea.Latitude + ",";
			message += nmea.Longitude + ",";
			
			return message;
		}
		public override string ExportHeader()
		{
			string message = "";
			
			message += "altitude,";
			message += "fixtype,";
			message += "satsfix,";
			message += "hdop,";
			message += "latitude,";
			message += "longitude,";

			return message;
		}
		#endregion
				
		#region Utility Functions
		public override Color GPSColor
		{
			get
			{
				// Registers the gray colour under "GPS" on first use so the viewer's colour list
				// includes it.
				if ( ! ColorList.ContainsKey("GPS") ) ColorList.Add("GPS",System.Drawing.Color.Gray);
				return System.Drawing.Color.Gray;
			}
		}
		
		public override Size GPSSize
		{
			get { return new Size(5,5); }
		}
		#endregion
	}
}
