/*
 * Holds a serializable pair of title and URL, both empty strings by default, and a list of such
 * pairs that can be searched by URL.
 */
using System;

namespace EldaVo.Objects
{
	[Serializable()]
	public class PlayerURL
	{
		private string url = "";
		private string title = "";

		public PlayerURL()
		{
		}

		public PlayerURL(string title, string url)
		{
			this.title = title;
			this.url = url;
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
		/// Uses ordinal, case-sensitive string equality and returns true at the first match.
		/// </summary>
		public bool Contains(string url)
		{
			foreach (PlayerURL p in this)
			{
				if (p.URL == url)
					return true;
			}
			return false;
		}
	}
}
