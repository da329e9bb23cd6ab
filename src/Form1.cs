/*
 * Compares software versions found in the local registry with a list of latest versions downloaded
 * as key=value lines, and shows the result in the main window. On load the form checks for its own
 * update and shows the license dialog, closing itself if that dialog is cancelled. The scan button
 * starts bwPlugins. Its DoWork builds a lookup with ParseVersions, reads each registry location
 * and turns each version it finds into a list row through CreateLVItemPlugin, recording the same
 * row data in listPlugins. Double-clicking a row opens the link in its last column, and the worker
 * changes controls only through DelegatesUI calls.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Collections.Specialized;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;

using WhyIGotInfected.Properties;

using SharpUtils;
using System.Drawing;

namespace WhyIGotInfected
{
	public partial class Form1 : Form
	{
		public Form1()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			this.Text = "WIGI" + " v" + Application.ProductVersion + " " + Application.CompanyName;
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// The update check runs before the license dialog and in silent mode; the menu item
			// runs the same check with silent set to false.
			CheckForUpdates(true);
			
			Common.Eula eula = new Common.Eula(Resources.eula_en);
			// The && short-circuits, so the license dialog is shown only when it has not already
			// been accepted, and cancelling it closes the main form.
			if (!eula.AlreadyAccepted && DialogResult.Cancel == eula.ShowDialog())
				Close();
		}
		
		#region Menu
		void CheckForUpdatesToolStripMenuItemClick(object sender, EventArgs e)
		{
			CheckForUpdates(false);
		}

		/// <summary>
		/// Both addresses are fixed here. The running version is parsed from
		/// Application.ProductVersion, so that string must be a valid System.Version or the
		/// constructor throws before the helper is called.
		/// </summary>
		void CheckForUpdates(bool silent)
		{
			string versionUrl = "http://vendor.example/softs/wigi/version.txt";
			string downloadUrl = "http://www.vendor.example/software/wigi/";
			SharpUtils.VersionChecker.CheckForUpdatesAndAsk(versionUrl, downloadUrl, new Version(Application.ProductVersion), silent);
		}

		void AboutToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Builds the About dialog from an Info object that holds label and address pairs for
			// the website, the social pages and the donation link.
			Common.About about = new Common.About(new Common.About.Info { LicenseInfo = "License: FREE" , WebsiteLabel = "vendor.example", WebsiteUrl = "www.vendor.example", FacebookLabel="Follow us on Facebook", FacebookUrl = "https://facebook.com/VendorPage/", TwitterLabel = "Follow us on Twitter", TwitterUrl = "https://twitter.com/vendorhandle",  BuyLicenseLabel = "Buy us a beer", BuyLicenseUrl = "http://www.vendor.example/software/" });
			// CenterParent takes effect because ShowDialog gets this form as its owner, and
			// ShowDialog blocks until the dialog closes.
			about.StartPosition = FormStartPosition.CenterParent;
			about.ShowDialog(this);
		}

		void ExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			Close();
		}
		#endregion Menu
		#region Plugins
		/// <summary>
		/// Address of the key=value version list that bwPlugins_DoWork downloads and passes to
		/// ParseVersions.
		/// </summary>
		public const string pluginUrl = "http://vendor.example/softs/wigi/plugins.txt";

		/// <summary>
		/// Each scan assigns a new list here, holding one Plugin for each row added to
		/// listViewPlugins, in the same order.
		/// </summary>
		List <Plugin> listPlugins;
		void ButtonScanPluginsClick(object sender, EventArgs e)
		{
			// RunWorkerAsync throws InvalidOperationException if the worker is still busy; the
			// worker disables this button while it scans.
			bwPlugins.RunWorkerAsync();
		}
		void ListViewPluginsDoubleClick(object sender, EventArgs e)
		{
			// The designer sets MultiSelect to false, so at most one index is selected, and
			// nothing happens when the list is empty or has no selection.
			ListView.SelectedIndexCollection indexes = listViewPlugins.SelectedIndices;
			if (indexes.Count > 0)
			{
				// Column 4 always holds the link, because every branch of CreateLVItemPlugin adds
				// exactly three subitems (current, latest and outdated) before it. Process.Start
				// passes the string to the shell, which opens a web address in the default
				// browser.
				string link = listViewPlugins.Items[indexes[0]].SubItems[4].Text;
				Process.Start(link);
			}
		}
		
		/// <summary>
		/// Builds a lookup from "key=value" lines; "Firefox=46.0" gives key Firefox and value 46.0.
		/// A line with no '=' or ending in '=' is skipped. StringDictionary ignores key case, and
		/// a key that appears again replaces the earlier value.
		/// </summary>
		static StringDictionary ParseVersions(string versions)
		{
			StringDictionary sd = new StringDictionary();
			
			foreach (string line in versions.Split('\n'))
			{
				int sep = line.IndexOf('=');
				if (sep != -1 && sep < line.Length - 1)
				{
					// The key is the text before the first '=' and the value is everything after
					// it, so "A=1=2" maps A to "1=2".
					sd[line.Substring(0, sep)] = line.Substring(sep + 1);
				}
			}
			return sd;
		}
		
		public static ListViewItem CreateLVItemPlugin(StringDictionary sd, string NamePlugin, string Key, string BuildNumber, string OfficialLink)
		{
			// The row's columns are name, current version, latest version, outdated flag and link,
			// in the order of the designer's column headers. The row is green when up to date, red
			// when outdated and black when no comparison was possible.
			ListViewItem lvi = new ListViewItem(NamePlugin, 0);
			// current version
			lvi.SubItems.Add(BuildNumber.Replace(',', '.'));
			// official version
			if (sd[Key] == null)
			{
				// A key missing from the downloaded list puts Error in the latest column and a
				// dash in the outdated column.
				lvi.SubItems.Add("Error");
				lvi.ForeColor = Color.Black;
				lvi.SubItems.Add("-");
			}
			else if (sd[Key] == "NONE")
			{
				// The marker NONE means no latest version is listed. The row counts as up to date
				// only when BuildNumber is empty, and any installed version is shown in red as
				// outdated.
				lvi.SubItems.Add("");
				lvi.ForeColor = BuildNumber == "" ? Color.Green : Color.Red;
				if (BuildNumber == "")
					lvi.SubItems.Add("No");
				else
					lvi.SubItems.Add("Yes");
			}
			else
			{
				try
				{
					// Version needs at least two numeric parts. For example, current 46.0.1
					// against online 46.0 compares as greater or equal and gives green and No,
					// while 45.9 against 46.0 gives red and Yes.
					var currentVersion = new Version (BuildNumber);
					var onlineVersion = new Version (sd[Key]);
					lvi.SubItems.Add(sd[Key]);					
					lvi.ForeColor = currentVersion >= onlineVersion ? Color.Green : Color.Red;
					if (currentVersion >= onlineVersion)
						lvi.SubItems.Add("No");
					else
						lvi.SubItems.Add("Yes");
				}
				catch (Exception)
				{
					// If either string cannot be parsed, such as a single number like 46 or text
					// with letters, the two are compared as exact strings and any difference
					// counts as outdated.
					lvi.SubItems.Add(sd[Key]);
					lvi.ForeColor = sd[Key].Equals(BuildNumber) ? Color.Green : Color.Red;
					if (sd[Key].Equals(BuildNumber))
						lvi.SubItems.Add("No");
					else
						lvi.SubItems.Add("Yes");
				}
			}
			// link
			lvi.SubItems.Add(OfficialLink);
			return lvi;
		}
		
		void bwPlugins_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			
			// The button stays disabled, and the list stays inside BeginUpdate with its old rows
			// cleared, until the matching calls at the end of this method.
			DelegatesUI.BSetEnable(buttonScanPlugins, false);
			// Marquee style covers the download, whose duration is unknown; the bar switches to
			// Blocks once the lookup is built.
			DelegatesUI.PBSetStyle(progressBarPlugins, ProgressBarStyle.Marquee);
			DelegatesUI.LVBeginUpdate(listViewPlugins);
			DelegatesUI.LVClearItems(listViewPlugins);
			
			string pluginHtml = WebUtils.HttpGetFile(pluginUrl);
			// The entire response text goes to ParseVersions, which gives a case-insensitive
			// key-to-version lookup shared by every row below.
			StringDictionary sd = ParseVersions(pluginHtml);
			
			OSName osName = new OSName();
			// When SystemUtils reports a 64-bit system, each location is read a second time with
			// the second RegistryKeyInfos argument set to true, and any hit becomes an extra row
			// labelled (x86).
			bool x86 = SystemUtils.Is64BitsOperatingSystem();
			// Progress is the integer percentage 100 * step / totalSteps, with step increased
			// after each use; for example, step 3 gives 300 / 11 = 27 after truncation.
			int totalSteps = 11;
			int step = 0;
			listPlugins = new List<Plugin>();
			DelegatesUI.PBSetStyle(progressBarPlugins, ProgressBarStyle.Blocks);
			DelegatesUI.PBSetValue(progressBarPlugins, 100 * step++ / totalSteps);
			
			ListViewItem item;
			// os
			if (!string.IsNullOrEmpty(osName.Name))
			{
				// The OS row uses the OS name as its lookup key and the service pack string as its
				// current version, and it is skipped when the name is empty.
				item = CreateLVItemPlugin(sd, osName.NameFriendly, osName.Name, osName.os.ServicePack, "http://windowsupdate.microsoft.com/");
				DelegatesUI.LVAddItem(listViewPlugins, item);
				// Each Plugin is built from the row's own cells (current version, latest version,
				// display name and outdated flag), so it matches what the list shows.
				listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
			}
			
			DelegatesUI.PBSetValue(progressBarPlugins, 100 * step++ / totalSteps);
			// firefox
			RegistryKeyInfos registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Mozilla\Mozilla Firefox", false);
			// An empty value name reads the key's default value. A row is added only when that
			// value exists and its text is non-empty.
			RegistryValueInfos registryValue = registryKey.GetValue("");
			if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
			{
				// This row and the (x86) row use the same lookup key, so both are compared against
				// one latest version.
				item = CreateLVItemPlugin(sd, "Firefox", "Firefox", registryValue.GetStringifiedData(), "https://www.mozilla.org/firefox/new/");
				DelegatesUI.LVAddItem(listViewPlugins, item);
				listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
			}
			
			if (x86)
			{
				registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Mozilla\Mozilla Firefox", true);
				registryValue = registryKey.GetValue("");
				if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
				{
					item = CreateLVItemPlugin(sd, "Firefox (x86)", "Firefox", registryValue.GetStringifiedData(), "https://www.mozilla.org/firefox/new/");
					DelegatesUI.LVAddItem(listViewPlugins, item);
					listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
				}
			}
			
			// internet explorer
			registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer", false);
			registryValue = registryKey.GetValue("Version");
			if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
			{
				// The lookup key depends on the OS version: major 5 picks the first key, major 6
				// with minor 1 or 2 picks the second, and anything else picks the third, so 6.1
				// picks the second. The registry value is the current version in every case.
				if (osName.os.Version.Major == 5)
					item = CreateLVItemPlugin(sd, "Internet Explorer", "IE8", registryValue.GetStringifiedData(), "http://windowsupdate.microsoft.com/");
				else if (osName.os.Version.Major == 6 && (osName.os.Version.Minor == 2 || osName.os.Version.Minor == 1))
					item = CreateLVItemPlugin(sd, "Internet Explorer", "IE11", registryValue.GetStringifiedData(), "http://windowsupdate.microsoft.com/");
				else
					item = CreateLVItemPlugin(sd, "Internet Explorer", "InternetExplorer", registryValue.GetStringifiedData(), "http://windowsupdate.microsoft.com/");
				DelegatesUI.LVAddItem(listViewPlugins, item);
				listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
			}
			
			if (x86)
			{
				registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer", true);
				registryValue = registryKey.GetValue("Version");
				if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
				{
					// The key is chosen as in the first read, and the row gets the (x86) label.
					if (osName.os.Version.Major == 5)
							item = CreateLVItemPlugin(sd, "Internet Explorer (x86)", "IE8", registryValue.GetStringifiedData(), "http://windowsupdate.microsoft.com/");
					else if (osName.os.Version.Major == 6 && (osName.os.Version.Minor == 2 || osName.os.Version.Minor == 1))
							item = CreateLVItemPlugin(sd, "Internet Explorer (x86)", "IE11", registryValue.GetStringifiedData(), "http://windowsupdate.microsoft.com/");
					else
							item = CreateLVItemPlugin(sd, "Internet Explorer (x86)", "InternetExplorer", registryValue.GetStringifiedData(), "http://windowsupdate.microsoft.com/");
					DelegatesUI.LVAddItem(listViewPlugins, item);
					listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
				}
			}
			
			// java
			registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\JavaSoft\Java Runtime Environment", false);
			// One registry key is queried for three family values. Each value found becomes its
			// own row, and all of them are checked against the single shared lookup key, so an
			// older family shows as outdated whenever the listed version is higher.
			registryValue = registryKey.GetValue("Java8FamilyVersion");
			if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
			{
				item = CreateLVItemPlugin(sd, "Java 8", "Java", registryValue.GetStringifiedData(), "https://www.java.com/download/");
				DelegatesUI.LVAddItem(listViewPlugins, item);
				listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
			}
			
			registryValue = registryKey.GetValue("Java7FamilyVersion");
			if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
			{
				item = CreateLVItemPlugin(sd, "Java 7", "Java", registryValue.GetStringifiedData(), "https://www.java.com/download/");
				DelegatesUI.LVAddItem(listViewPlugins, item);
				listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
			}
			
			registryValue = registryKey.GetValue("Java6FamilyVersion");
			if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
			{
				item = CreateLVItemPlugin(sd, "Java 6", "Java", registryValue.GetStringifiedData(), "https://www.java.com/download/");
				DelegatesUI.LVAddItem(listViewPlugins, item);
				listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
			}

			DelegatesUI.PBSetValue(progressBarPlugins, 100 * step++ / totalSteps);
			if (x86)
			{
				// The second read also reuses one registryKey for all three family values.
				registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\JavaSoft\Java Runtime Environment", true);
				registryValue = registryKey.GetValue("Java8FamilyVersion");
				if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
				{
					item = CreateLVItemPlugin(sd, "Java 8 (x86)", "Java", registryValue.GetStringifiedData(), "https://www.java.com/download/");
					DelegatesUI.LVAddItem(listViewPlugins, item);
					listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
				}
				registryValue = registryKey.GetValue("Java7FamilyVersion");
				if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
				{
					item = CreateLVItemPlugin(sd, "Java 7 (x86)", "Java", registryValue.GetStringifiedData(), "https://www.java.com/download/");
					DelegatesUI.LVAddItem(listViewPlugins, item);
					listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
				}
				registryValue = registryKey.GetValue("Java6FamilyVersion");
				if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
				{
					item = CreateLVItemPlugin(sd, "Java 6 (x86)", "Java", registryValue.GetStringifiedData(), "https://www.java.com/download/");
					DelegatesUI.LVAddItem(listViewPlugins, item);
					listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
				}
			}
			
			// adobe flash
			DelegatesUI.PBSetValue(progressBarPlugins, 100 * step++ / totalSteps);
			registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Macromedia\FlashPlayer", false);
			registryValue = registryKey.GetValue("CurrentVersion");
			if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
			{
				string currentVersion = registryValue.GetStringifiedData().Replace(',', '.');
				item = CreateLVItemPlugin(sd, "Adobe Flash", "AdobeFlash", currentVersion, "https://get.adobe.com/flashplayer/");
				DelegatesUI.LVAddItem(listViewPlugins, item);
				listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
			}
			
			DelegatesUI.PBSetValue(progressBarPlugins, 100 * step++ / totalSteps);
			if (x86)
			{
				registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Macromedia\FlashPlayer", true);
				registryValue = registryKey.GetValue("CurrentVersion");
				if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
				{
					string currentVersion = registryValue.GetStringifiedData().Replace(',', '.');
					item = CreateLVItemPlugin(sd, "Adobe Flash (x86)", "AdobeFlash", currentVersion, "https://get.adobe.com/flashplayer/");
					DelegatesUI.LVAddItem(listViewPlugins, item);
					listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
				}
			}
			
			DelegatesUI.PBSetValue(progressBarPlugins, 100 * step++ / totalSteps);
			// All three of these locations, and their second reads, share one lookup key, so each
			// is measured against the same latest version.
			registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Macromedia\FlashPlayerActiveX", false);
			registryValue = registryKey.GetValue("CurrentVersion");
			if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
			{
				string currentVersion = registryValue.GetStringifiedData().Replace(',', '.');
				item = CreateLVItemPlugin(sd, "Adobe Flash ActiveX", "AdobeFlash", currentVersion, "https://get.adobe.com/flashplayer/");
				DelegatesUI.LVAddItem(listViewPlugins, item);
				listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
			}

			DelegatesUI.PBSetValue(progressBarPlugins, 100 * step++ / totalSteps);
			if (x86)
			{
				registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Macromedia\FlashPlayerActiveX", true);
				registryValue = registryKey.GetValue("CurrentVersion");
				if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
				{
					string currentVersion = registryValue.GetStringifiedData().Replace(',', '.');
					item = CreateLVItemPlugin(sd, "Adobe Flash ActiveX (x86)", "AdobeFlash", currentVersion, "https://get.adobe.com/flashplayer/");
					DelegatesUI.LVAddItem(listViewPlugins, item);
					listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
				}
			}	
			
			DelegatesUI.PBSetValue(progressBarPlugins, 100 * step++ / totalSteps);
			registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Macromedia\FlashPlayerPlugin", false);
			registryValue = registryKey.GetValue("CurrentVersion");
			if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
			{
				string currentVersion = registryValue.GetStringifiedData().Replace(',', '.');
				item = CreateLVItemPlugin(sd, "Adobe Flash Plugin", "AdobeFlash", currentVersion, "https://get.adobe.com/flashplayer/");
				DelegatesUI.LVAddItem(listViewPlugins, item);
				listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
			}

			DelegatesUI.PBSetValue(progressBarPlugins, 100 * step++ / totalSteps);
			if (x86)
			{
				registryKey = new RegistryKeyInfos(@"HKEY_LOCAL_MACHINE\SOFTWARE\Macromedia\FlashPlayerPlugin", true);
				registryValue = registryKey.GetValue("CurrentVersion");
				if (registryValue != null && !string.IsNullOrEmpty(registryValue.GetStringifiedData()))
				{
					string currentVersion = registryValue.GetStringifiedData().Replace(',', '.');
					item = CreateLVItemPlugin(sd, "Adobe Flash Plugin (x86)", "AdobeFlash", currentVersion, "https://get.adobe.com/flashplayer/");
					DelegatesUI.LVAddItem(listViewPlugins, item);
					listPlugins.Add(new Plugin(item.SubItems[1].Text, item.SubItems[2].Text, item.Text, item.SubItems[3].Text));
				}
			}
			
			// The bar is reset to 0, the update batch opened at the start is closed so the new
			// rows are drawn, and the button is enabled for another scan.
			DelegatesUI.PBSetValue(progressBarPlugins, 0);
			DelegatesUI.LVEndUpdate(listViewPlugins);
			DelegatesUI.BSetEnable(buttonScanPlugins, true);

		}
		#endregion
	}
}
