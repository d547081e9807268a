/*
 * Carries the GpsPosition reported by the LocationChanged event; the constructor stores it and the
 * read-only Position property returns it.
 */
using System;
using Microsoft.WindowsCE.Forms;

namespace TripLOAMobile.GPS
{
	/// <summary>
	/// Argomenti per l'evento LocationChanged.
	/// </summary>
	public class LocationChangedEventArgs : EventArgs
	{
		private GpsPosition position;
		
		public LocationChangedEventArgs(GpsPosition position) 
		{
			this.position = position;
		}
		
		public GpsPosition Position
		{
			get
			{
				return position;
			}
		}
	}	
}
