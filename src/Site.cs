using System;

namespace Website_Blocker
{
	/// <summary>
	/// One entry of the block list. Enabled true means blocked; a new site starts blocked.
	/// </summary>
	public class Site
	{
		public string Url;
		public bool Enabled = true;
		public string[] SubDomains;
	}
}
