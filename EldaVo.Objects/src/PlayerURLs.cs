using System;

namespace EldaVo.Objects
{
	[Serializable()]
	public class PlayerURL
	{
		/// <summary>
		/// Fields start as empty strings, not null, when the parameterless constructor is used.
		/// </summary>
		private string url = "";
		private string title = "";

		public PlayerURL()
		{
		}

		public PlayerURL(string Title, string Url)
		{
			this.title = Title;
			this.url = Url;
		}

		public string URL
		{
			get { return url; }
			set { url = value; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}
	}

	[Serializable()]
	public class PlayerURLs : System.Collections.Generic.List<PlayerURL>
	{
		public PlayerURLs()
		{
		}

		/// <summary>
		/// Exact, case-sensitive string comparison; differently cased or formatted URLs count as
		/// different.
		/// </summary>
		public bool Contains(string URL)
		{
			foreach (PlayerURL p in this)
			{
				if (p.URL == URL)
					return true;
			}
			return false;
		}
	}
}
