/*
 * Describes one user image as plain properties; its id is a long, unlike the int id in
 * OlxUserData, so image identifiers can exceed the int range.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Obsalin
{
	public class OlxUserImages
	{
		private string _externalId;

		private int _height;

		private long _id;

		private string _url;

		public string external_id
		{
			get
			{
				return this._externalId;
			}
			set
			{
				this._externalId = value;
			}
		}

		public int height
		{
			get
			{
				return this._height;
			}
			set
			{
				this._height = value;
			}
		}

		public long id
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

		public string url
		{
			get
			{
				return this._url;
			}
			set
			{
				this._url = value;
			}
		}
	}
}
