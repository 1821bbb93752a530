using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using Microsoft.Win32;

namespace Website_Blocker
{
	/// <summary>
	/// The program's state, kept under HKEY_LOCAL_MACHINE\SOFTWARE\Website-Blocker, the start-up
	/// checks and the calls to the activation service.
	/// </summary>
	public class Utility
	{
		private const string KeyName = @"SOFTWARE\Website-Blocker";
		private const string KeyPath = @"HKEY_LOCAL_MACHINE\" + KeyName;
		private const string SitesName = KeyName + @"\Sites";
		private const string HostsKeyPath = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";
		private const int TrialDays = 30;
		// Anti-spyware programs that guard the hosts file and ask before it changes.
		private static string[] antiSpywarePrograms = new string[] {"gcasServ", "SpySweeper", "TeaTimer"};

		private static object GetValue(string name)
		{
			return Registry.GetValue(KeyPath, name, null);
		}

		private static void SetValue(string name, object value)
		{
			Registry.SetValue(KeyPath, name, value);
		}

		/// <summary>
		/// Only the first install's date counts, so installing again does not restart the trial.
		/// </summary>
		public static void AddInstallDate()
		{
			if(GetValue("InstallDate") == null)
			{
				SetValue("InstallDate", DateTime.Now.ToString("s"));
			}
		}

		/// <summary>
		/// Returns 0, or -10 unsupported OS, -11 OS error, -12 not administrator, -13 anti-spyware
		/// running, -14 trial expired.
		/// </summary>
		public static int Initialize(bool purchased)
		{
			try
			{
				PlatformID platform = Environment.OSVersion.Platform;
				if(platform == PlatformID.Win32S || platform == PlatformID.Win32Windows || platform == PlatformID.WinCE)
				{
					return -10;
				}
				WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
				if(!principal.IsInRole(WindowsBuiltInRole.Administrator))
				{
					return -12;
				}
				if(!purchased)
				{
					object date = GetValue("InstallDate");
					if(date == null || DateTime.Parse((string)date, CultureInfo.InvariantCulture).AddDays(TrialDays) < DateTime.Now)
					{
						return -14;
					}
				}
				foreach(string name in antiSpywarePrograms)
				{
					if(Process.GetProcessesByName(name).Length > 0)
					{
						return -13;
					}
				}
				return 0;
			}
			catch
			{
				return -11;
			}
		}

		public static bool Activated()
		{
			return GetValue("Email") != null;
		}

		public static bool IsRegistered()
		{
			return Convert.ToBoolean(GetValue("Registered"));
		}

		public static void SetRegistered()
		{
			SetValue("Registered", true);
		}

		/// <summary>
		/// Returns the service's answer: 0 done, -3 invalid email, -4 password differs from earlier
		/// activations, -5 too many licences; -1 when the service can't be reached.
		/// </summary>
		public static int ActivateUser(string email, string password)
		{
			int ret;
			try
			{
				ret = new ActivationService().Activate(email, password);
			}
			catch
			{
				return -1;
			}
			if(ret == 0)
			{
				SetValue("Email", email);
				SetValue("Password", password);
			}
			return ret;
		}

		public static bool CheckPassword(string password)
		{
			return password == (string)GetValue("Password");
		}

		public static bool CheckPurchased()
		{
			try
			{
				return new ActivationService().CheckPurchased(GetEmail());
			}
			catch
			{
				return false;
			}
		}

		public static string GetEmail()
		{
			return (string)GetValue("Email");
		}

		/// <summary>
		/// The service's errors are ignored, so that an uninstall goes on.
		/// </summary>
		public static void DeactivateUser()
		{
			try
			{
				new ActivationService().Deactivate(GetEmail());
			}
			catch
			{
			}
		}

		public static void CleanRegistry()
		{
			Registry.LocalMachine.DeleteSubKeyTree(KeyName, false);
		}

		/// <summary>
		/// Each site is a numbered subkey of Sites holding its Url, Enabled and SubDomains.
		/// </summary>
		public static ArrayList GetSites()
		{
			ArrayList sites = new ArrayList();
			RegistryKey key = Registry.LocalMachine.OpenSubKey(SitesName);
			if(key != null)
			{
				foreach(string name in key.GetSubKeyNames())
				{
					RegistryKey siteKey = key.OpenSubKey(name);
					Site site = new Site();
					site.Url = (string)siteKey.GetValue("Url");
					site.Enabled = Convert.ToBoolean(siteKey.GetValue("Enabled"));
					site.SubDomains = (string[])siteKey.GetValue("SubDomains");
					sites.Add(site);
					siteKey.Close();
				}
				key.Close();
			}
			return sites;
		}

		public static void SetSites(ArrayList sites)
		{
			Registry.LocalMachine.DeleteSubKeyTree(SitesName, false);
			for(int i = 0; i < sites.Count; i++)
			{
				Site site = (Site)sites[i];
				string siteKey = @"HKEY_LOCAL_MACHINE\" + SitesName + @"\" + i;
				Registry.SetValue(siteKey, "Url", site.Url);
				Registry.SetValue(siteKey, "Enabled", site.Enabled);
				Registry.SetValue(siteKey, "SubDomains", site.SubDomains);
			}
		}

		public static bool GetChecked()
		{
			return Convert.ToBoolean(GetValue("Checked"));
		}

		public static void SetChecked()
		{
			SetValue("Checked", true);
		}

		/// <summary>
		/// The host names to block for a bare domain: the domain and its www. form.
		/// </summary>
		public static string[] GetSubDomains(string domain)
		{
			return new string[] {domain, "www." + domain};
		}

		/// <summary>
		/// The hosts file lies in the folder that Windows keeps in DataBasePath, else in /etc. That
		/// value is also what points a run or a test at another hosts file.
		/// </summary>
		public static string GetHostsPath()
		{
			string folder = (string)Registry.GetValue(HostsKeyPath, "DataBasePath", null);
			if(folder == null)
			{
				folder = "/etc";
			}
			return Path.Combine(Environment.ExpandEnvironmentVariables(folder), "hosts");
		}
	}
}
