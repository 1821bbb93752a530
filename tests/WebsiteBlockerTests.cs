/*
 * Drives Utility, Host, the installer and Form1 against the registry and a hosts file in a fresh
 * temporary folder. Each test begins with the program key cleared and a hosts file holding only
 * the Localhost line, and is torn down by disposing the form, clearing the key again and deleting
 * the folder. The helpers build on each other: StartActivated records an install date and an
 * activation before showing the form, and SignIn goes on to enter the password. Add and Press
 * reach Form1's private controls through Get. Expected hosts contents are built with Line, which
 * repeats the format Host writes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Website_Blocker;
using Xunit;

// The tests share static state (the registry, the hosts path), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Website_Blocker.Tests
{
	/// <summary>
	/// Each test starts on an empty program key and a temporary hosts file, which DataBasePath
	/// points at. The test command keeps the whole registry in a temporary folder.
	/// </summary>
	public class WebsiteBlockerTests : IDisposable
	{
		/// <summary>
		/// This line carries no Marker, so every Host operation must leave it in place, and the
		/// assertions expect it first.
		/// </summary>
		private const string Localhost = "127.0.0.1 localhost";
		private string folder;
		private string hosts;
		private Form1 form;

		public WebsiteBlockerTests()
		{
			// Clears keys left by an earlier failed run; DeleteSubKeyTree with false does not
			// throw when the key is absent.
			Utility.CleanRegistry();
			folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			hosts = Path.Combine(folder, "hosts");
			File.WriteAllLines(hosts, new string[] {Localhost});
			// GetHostsPath reads this value, so Host and the installer resolve the hosts path to
			// folder/hosts instead of the system file.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "DataBasePath", folder);
			// A static field keeps its value between tests, so a purchase set by one test is
			// undone here.
			ActivationService.Purchased = false;
		}

		public void Dispose()
		{
			if(form != null)
			{
				form.Dispose();
			}
			Utility.CleanRegistry();
			Directory.Delete(folder, true);
		}

		private T Get<T>(string name)
		{
			// GetField returns null for a wrong name or a non-instance field, so a misspelt
			// control name fails here with a NullReferenceException.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private void Start()
		{
			form = new Form1();
			form.Show();
		}

		/// <summary>
		/// An installed and activated trial user starts the program.
		/// </summary>
		private void StartActivated()
		{
			Utility.AddInstallDate();
			// ActivateUser stores Email and Password only on a 0 answer, which this address
			// containing @ receives.
			Assert.Equal(0, Utility.ActivateUser("user@example.com", "secret"));
			Start();
		}

		private void SignIn()
		{
			StartActivated();
			Get<TextBox>("txtNRPassword").Text = "secret";
			// The typed password matches the one stored by StartActivated, so CheckPassword
			// passes.
			Get<Button>("btnNROK").PerformClick();
			// The browser warning was ticked away before, so no dialog waits on an add.
			Utility.SetChecked();
		}

		private void Add(string text)
		{
			Get<TextBox>("txtCFGWebsite").Text = text;
			Get<Button>("btnCFGAdd").PerformClick();
		}

		private void Press(string button, int item)
		{
			Get<ListView>("lstWebSites").Items[item].Checked = true;
			Get<Button>(button).PerformClick();
		}

		private static string Line(string host)
		{
			return "127.0.0.1 " + host + " # Website-Blocker";
		}

		[Fact]
		public void InstallRecordsTheDateThatStartsTheTrial()
		{
			// No InstallDate exists yet, so Initialize returns -14; the later 0 also needs the
			// Administrator role and no listed guard running.
			Assert.Equal(-14, Utility.Initialize(false));
			new wsbInstaller().Install(new Hashtable());
			Assert.Equal(0, Utility.Initialize(false));
		}

		[Fact]
		public void StartRefusesAnExpiredTrialButNotAPurchase()
		{
			// The date is 31 days back, and adding the 30 trial days still leaves it one day
			// before now; passing true skips the date check.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Website-Blocker", "InstallDate", DateTime.Now.AddDays(-31).ToString("s"));
			Assert.Equal(-14, Utility.Initialize(false));
			Assert.Equal(0, Utility.Initialize(true));
		}

		[Fact]
		public void ARunningAntiSpywareGuardIsFound()
		{
			string guard = Path.Combine(folder, "TeaTimer");
			// The copy runs under the name TeaTimer, which is in Utility's list, so
			// GetProcessesByName finds it.
			File.Copy("/bin/sleep", guard);
			Process process = Process.Start(guard, "30");
			try
			{
				Assert.Equal(-13, Utility.Initialize(true));
			}
			finally
			{
				// Waiting for the exit matters because Dispose deletes the folder that holds the
				// running file.
				process.Kill();
				process.WaitForExit();
			}
		}

		[Fact]
		public void StartShowsTheFirstRunPanelWithItsResources()
		{
			Start();
			Assert.True(Get<Panel>("pnlFirstRun").Visible);
			Assert.False(Get<Panel>("pnlConfig").Visible);
			Assert.Equal(342, Get<PictureBox>("pbHeader").Image.Width);
			Assert.Equal(2, Get<ImageList>("imgList").Images.Count);
			Assert.NotNull(form.Icon);
		}

		[Fact]
		public void FirstRunActivatesATrialAndOpensTheConfigPanel()
		{
			Start();
			Get<TextBox>("txtFREmail").Text = "user@example.com";
			Get<TextBox>("txtFRPassword").Text = "secret";
			Get<TextBox>("txtFRConfirm").Text = "secret";
			Get<Button>("btnFROK").PerformClick();
			Assert.True(Get<Panel>("pnlConfig").Visible);
			Assert.Same(Get<MainMenu>("mainMenu"), form.Menu);
			Assert.False(Utility.IsRegistered());
			Assert.Equal("user@example.com", Utility.GetEmail());
		}

		[Fact]
		public void AnInvalidEmailActivatesNothing()
		{
			Assert.Equal(-3, Utility.ActivateUser("user.example.com", "secret"));
			Assert.False(Utility.Activated());
			Assert.Null(Utility.GetEmail());
		}

		[Fact]
		public void PasswordOpensTheConfigPanelAndOnlyTheRightOne()
		{
			StartActivated();
			Assert.True(Get<Panel>("pnlNormalRun").Visible);
			Assert.Same(Get<MainMenu>("mainMenu"), form.Menu);
			Assert.False(Utility.CheckPassword("other"));
			Get<TextBox>("txtNRPassword").Text = "secret";
			Get<Button>("btnNROK").PerformClick();
			Assert.True(Get<Panel>("pnlConfig").Visible);
		}

		[Fact]
		public void AddingASiteBlocksItInTheHostsFile()
		{
			SignIn();
			Add(" HTTP://WWW.Example.com/page ");
			Assert.Equal(new string[] {Localhost, Line("www.example.com"), Line("example.com")}, File.ReadAllLines(hosts));
			ListViewItem item = Get<ListView>("lstWebSites").Items[0];
			Assert.Equal("www.example.com", item.Text);
			Assert.Equal(0, item.ImageIndex);
		}

		[Fact]
		public void UnblockRemovesTheLinesAndBlockBringsThemBack()
		{
			SignIn();
			Add("example.com");
			Press("btnUnblock", 0);
			Assert.Equal(new string[] {Localhost}, File.ReadAllLines(hosts));
			Assert.Equal(1, Get<ListView>("lstWebSites").Items[0].ImageIndex);
			Press("btnBlock", 0);
			// The lines come back in Url-then-SubDomains order, after Localhost.
			Assert.Equal(new string[] {Localhost, Line("example.com"), Line("www.example.com")}, File.ReadAllLines(hosts));
			Assert.Equal(0, Get<ListView>("lstWebSites").Items[0].ImageIndex);
		}

		[Fact]
		public void DeleteRemovesOnlyThatSitesLines()
		{
			// What btnDelete_Click does after its Yes: remove the site, then rewrite the list.
			ArrayList sites = new ArrayList();
			foreach(string url in new string[] {"example.com", "news.org"})
			{
				Site site = new Site();
				site.Url = url;
				site.SubDomains = Utility.GetSubDomains(url);
				sites.Add(site);
			}
			// UpdateSites writes the lines of both enabled sites.
			Host.Initialize(Utility.GetHostsPath(), sites);
			sites.RemoveAt(0);
			// UpdateSites first drops every Marker line, then writes only the sites still in the
			// list.
			Host.UpdateSites(sites);
			Assert.Equal(new string[] {Localhost, Line("news.org"), Line("www.news.org")}, File.ReadAllLines(hosts));
		}

		[Fact]
		public void SitesAreSavedOnCloseAndReadBackOnSignIn()
		{
			SignIn();
			Add("example.com");
			Add("news.org");
			Press("btnUnblock", 0);
			form.Close();
			// Closing at the password prompt keeps the stored list.
			StartActivated();
			form.Close();
			SignIn();
			ListView list = Get<ListView>("lstWebSites");
			Assert.Equal(2, list.Items.Count);
			Assert.Equal("example.com", list.Items[0].Text);
			Assert.Equal(1, list.Items[0].ImageIndex);
			Assert.Equal(0, list.Items[1].ImageIndex);
			// example.com was unblocked before closing, so only news.org's lines remain.
			Assert.Equal(new string[] {Localhost, Line("news.org"), Line("www.news.org")}, File.ReadAllLines(hosts));
		}

		[Fact]
		public void AStoredPurchaseEndsTheTrialOnTheNextStart()
		{
			Utility.ActivateUser("user@example.com", "secret");
			// Purchased was reset to false in the constructor, so no purchase is reported yet.
			Assert.False(Utility.CheckPurchased());
			ActivationService.Purchased = true;
			Assert.True(Utility.CheckPurchased());
			Utility.SetRegistered();
			Start();
			Assert.True(Get<Panel>("pnlNormalRun").Visible);
			Assert.Null(form.Menu);
		}

		[Fact]
		public void UninstallRemovesTheKeyAndOnlyTheProgramsHostsLines()
		{
			SignIn();
			Add("example.com");
			form.Close();
			// This line has no Marker, so OtherLines keeps it when the uninstall cleans the file.
			File.AppendAllText(hosts, "::1 ip6-localhost\n");
			new wsbInstaller().Uninstall(new Hashtable());
			Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Website-Blocker"));
			Assert.Equal(new string[] {Localhost, "::1 ip6-localhost"}, File.ReadAllLines(hosts));
		}

		[Fact]
		public void FixUrlLeavesAHostName()
		{
			Assert.Equal("www.example.com", Host.FixUrl("  HTTP://WWW.Example.COM/a/b "));
			Assert.Equal("news.org", Host.FixUrl("https://news.org"));
			Assert.Equal("example.com", Host.FixUrl("example.com/path"));
		}
	}
}
