using System;
using System.Collections;
using System.IO;

namespace Website_Blocker
{
	/// <summary>
	/// Keeps the blocked sites in the hosts file. Every line written here ends with Marker, so
	/// only the program's own lines are ever removed and the file's other lines stay as they were.
	/// </summary>
	public class Host
	{
		private const string Marker = "# Website-Blocker";
		private static string path;

		public static void Initialize(string hostsPath, ArrayList sites)
		{
			path = hostsPath;
			UpdateSites(sites);
		}

		/// <summary>
		/// What the user typed, as a host name: trimmed, lower case, without http:// or https://
		/// and without anything from the first / on.
		/// </summary>
		public static string FixUrl(string url)
		{
			url = url.Trim().ToLower();
			if(url.StartsWith("http://"))
			{
				url = url.Substring(7);
			}
			else if(url.StartsWith("https://"))
			{
				url = url.Substring(8);
			}
			int slash = url.IndexOf("/");
			if(slash != -1)
			{
				url = url.Substring(0, slash);
			}
			return url;
		}

		public static void AddSite(Site site)
		{
			ArrayList lines = new ArrayList(File.ReadAllLines(path));
			AddLines(lines, site);
			Save(lines);
		}

		public static void EnableSite(Site site)
		{
			AddSite(site);
		}

		public static void DisableSite(Site site)
		{
			ArrayList lines = new ArrayList(File.ReadAllLines(path));
			foreach(string host in HostNames(site))
			{
				lines.Remove(Line(host));
			}
			Save(lines);
		}

		/// <summary>
		/// Removes all the program's lines, then writes those of every enabled site.
		/// </summary>
		public static void UpdateSites(ArrayList sites)
		{
			ArrayList lines = OtherLines();
			foreach(Site site in sites)
			{
				if(site.Enabled)
				{
					AddLines(lines, site);
				}
			}
			Save(lines);
		}

		/// <summary>
		/// Called before any Initialize (uninstall, expired trial), so it asks Utility for the path.
		/// </summary>
		public static void CleanHosts()
		{
			path = Utility.GetHostsPath();
			Save(OtherLines());
		}

		private static string Line(string host)
		{
			return "127.0.0.1 " + host + " " + Marker;
		}

		private static ArrayList HostNames(Site site)
		{
			ArrayList hosts = new ArrayList();
			hosts.Add(site.Url);
			hosts.AddRange(site.SubDomains);
			return hosts;
		}

		private static void AddLines(ArrayList lines, Site site)
		{
			foreach(string host in HostNames(site))
			{
				if(!lines.Contains(Line(host)))
				{
					lines.Add(Line(host));
				}
			}
		}

		private static ArrayList OtherLines()
		{
			ArrayList lines = new ArrayList();
			foreach(string line in File.ReadAllLines(path))
			{
				if(!line.EndsWith(Marker))
				{
					lines.Add(line);
				}
			}
			return lines;
		}

		private static void Save(ArrayList lines)
		{
			File.WriteAllLines(path, (string[])lines.ToArray(typeof(string)));
		}
	}
}
