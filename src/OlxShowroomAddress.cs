/*
 * Holds a showroom address as plain string properties, each a direct getter and setter over its
 * own backing field with no validation or conversion; Newtonsoft.Json is imported but no
 * attributes are applied, so any mapping to JSON keys rests on the property names as written.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Obsalin
{
	public class OlxShowroomAddress
	{
		private string _pincode;

		private string _addressLine1;

		private string _addressLine2;

		private string _locality;

		private string _city;

		private string _state;

		/// <summary>
		/// Latitude and longitude are kept as strings, so no numeric parsing or range check happens
		/// here and callers must convert them themselves.
		/// </summary>
		private string _latitude;

		private string _longitude;

		public string Pincode
		{
			get
			{
				return this._pincode;
			}
			set
			{
				this._pincode = value;
			}
		}

		public string addressLine1
		{
			get
			{
				return this._addressLine1;
			}
			set
			{
				this._addressLine1 = value;
			}
		}

		public string addressLine2
		{
			get
			{
				return this._addressLine2;
			}
			set
			{
				this._addressLine2 = value;
			}
		}

		public string locality
		{
			get
			{
				return this._locality;
			}
			set
			{
				this._locality = value;
			}
		}

		public string city
		{
			get
			{
				return this._city;
			}
			set
			{
				this._city = value;
			}
		}

		public string state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		public string latitude
		{
			get
			{
				return this._latitude;
			}
			set
			{
				this._latitude = value;
			}
		}

		public string longitude
		{
			get
			{
				return this._longitude;
			}
			set
			{
				this._longitude = value;
			}
		}
	}
}
