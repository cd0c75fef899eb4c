/*
 * Collects a user's profile as settable properties, mostly with snake_case names such as has_phone
 * and is_banned, each storing straight into a private field. Nested data is carried by
 * OlxUserImages entries in images and by an OlxShowroomAddress in showroom_address, so one object
 * graph can hold a full profile. Nothing here fills, checks or links these values.
 */
using System;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Obsalin
{
	public class OlxUserData
	{
		private string _about;

		private bool _anonymous;

		private bool _hasPhone;

		private int _id;

		/// <summary>
		/// Stays null until assigned, since nothing initializes it, so readers should check for
		/// null before indexing or looping.
		/// </summary>
		private OlxUserImages[] _images;

		private bool _isBanned;

		private bool _isBusiness;

		private bool _isPhoneVisible;

		private string _lang;

		/// <summary>
		/// Typed as Object, so whatever is assigned is stored as is; when Newtonsoft.Json
		/// deserializes into an object-typed member it produces a JToken such as a JObject or
		/// JArray, which callers must inspect themselves.
		/// </summary>
		private Object _locations;

		private string _name;

		private bool _nameProvided;

		private string _phone;

		private OlxShowroomAddress _showroomAddress;

		private string _verificationStatus;

		public string about
		{
			get
			{
				return this._about;
			}
			set
			{
				this._about = value;
			}
		}

		public bool anonymous
		{
			get
			{
				return this._anonymous;
			}
			set
			{
				this._anonymous = value;
			}
		}

		public bool has_phone
		{
			get
			{
				return this._hasPhone;
			}
			set
			{
				this._hasPhone = value;
			}
		}

		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public OlxUserImages[] images
		{
			get
			{
				return this._images;
			}
			set
			{
				this._images = value;
			}
		}

		public bool is_banned
		{
			get
			{
				return this._isBanned;
			}
			set
			{
				this._isBanned = value;
			}
		}

		public bool is_business
		{
			get
			{
				return this._isBusiness;
			}
			set
			{
				this._isBusiness = value;
			}
		}

		public bool is_phone_visible
		{
			get
			{
				return this._isPhoneVisible;
			}
			set
			{
				this._isPhoneVisible = value;
			}
		}

		public string lang
		{
			get
			{
				return this._lang;
			}
			set
			{
				this._lang = value;
			}
		}

		public Object locations
		{
			get
			{
				return this._locations;
			}
			set
			{
				this._locations = value;
			}
		}

		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public bool name_provided
		{
			get
			{
				return this._nameProvided;
			}
			set
			{
				this._nameProvided = value;
			}
		}

		public string phone
		{
			get
			{
				return this._phone;
			}
			set
			{
				this._phone = value;
			}
		}

		public OlxShowroomAddress showroom_address
		{
			get
			{
				return this._showroomAddress;
			}
			set
			{
				this._showroomAddress = value;
			}
		}

		public string verification_status
		{
			get
			{
				return this._verificationStatus;
			}
			set
			{
				this._verificationStatus = value;
			}
		}
	}
}
