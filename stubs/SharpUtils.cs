// Stands in for the maker's SharpUtils library, which cannot be had: only the members Form1 calls.
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SharpUtils
{
	public static class WebUtils
	{
		/// <summary>
		/// The body of a GET, through the default proxy; an empty string when the request fails.
		/// </summary>
		public static string HttpGetFile(string url)
		{
			try
			{
				using (WebClient client = new WebClient())
					return client.DownloadString(url);
			}
			catch (WebException)
			{
				return "";
			}
		}
	}

	public static class VersionChecker
	{
		public static void CheckForUpdatesAndAsk(string versionUrl, string downloadUrl, Version currentVersion, bool silent)
		{
			Version latest;
			if (!Version.TryParse(WebUtils.HttpGetFile(versionUrl).Trim(), out latest))
			{
				if (!silent)
					MessageBox.Show("The check for updates failed: no version could be read from " + versionUrl + ".", "Update check failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (latest > currentVersion)
			{
				if (MessageBox.Show("Version " + latest + " is available (you have " + currentVersion + "). Download it now?", "Update available", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					Process.Start(downloadUrl);
			}
			else if (!silent)
				MessageBox.Show("You have the latest version (" + currentVersion + ").", "Up to date", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	public class OSName
	{
		public OperatingSystem os = Environment.OSVersion;

		/// <summary>
		/// The OS's key in the online list: a Windows version by its name, else the platform's name.
		/// </summary>
		public string Name
		{
			get
			{
				if (os.Platform != PlatformID.Win32NT)
					return os.Platform.ToString();
				switch (os.Version.Major + "." + os.Version.Minor)
				{
					case "5.1":
					case "5.2":
						return "WindowsXP";
					case "6.0":
						return "WindowsVista";
					case "6.1":
						return "Windows7";
					case "6.2":
						return "Windows8";
					case "6.3":
						return "Windows81";
					default:
						return "Windows" + os.Version.Major;
				}
			}
		}

		public string NameFriendly
		{
			get { return os.VersionString; }
		}
	}

	public static class SystemUtils
	{
		public static bool Is64BitsOperatingSystem()
		{
			return Environment.Is64BitOperatingSystem;
		}
	}

	public class RegistryKeyInfos
	{
		string path;

		/// <summary>
		/// path starts with the hive's full name. x86 reads the 32-bit view of a 64-bit OS, which
		/// Windows keeps under SOFTWARE\Wow6432Node.
		/// </summary>
		public RegistryKeyInfos(string path, bool x86)
		{
			this.path = x86 ? path.Replace(@"\SOFTWARE\", @"\SOFTWARE\Wow6432Node\") : path;
		}

		/// <summary>
		/// null when the key or the value is absent.
		/// </summary>
		public RegistryValueInfos GetValue(string name)
		{
			object data = Registry.GetValue(path, name, null);
			return data == null ? null : new RegistryValueInfos(data);
		}
	}

	public class RegistryValueInfos
	{
		object data;

		public RegistryValueInfos(object data)
		{
			this.data = data;
		}

		public string GetStringifiedData()
		{
			return Convert.ToString(data);
		}
	}

	/// <summary>
	/// Control changes made from a worker thread, each run on the control's own thread.
	/// </summary>
	public static class DelegatesUI
	{
		public static void BSetEnable(Button button, bool enabled)
		{
			button.Invoke((MethodInvoker)delegate { button.Enabled = enabled; });
		}

		public static void PBSetStyle(ProgressBar progressBar, ProgressBarStyle style)
		{
			progressBar.Invoke((MethodInvoker)delegate { progressBar.Style = style; });
		}

		public static void PBSetValue(ProgressBar progressBar, int value)
		{
			progressBar.Invoke((MethodInvoker)delegate { progressBar.Value = value; });
		}

		public static void LVBeginUpdate(ListView listView)
		{
			listView.Invoke((MethodInvoker)listView.BeginUpdate);
		}

		public static void LVEndUpdate(ListView listView)
		{
			listView.Invoke((MethodInvoker)listView.EndUpdate);
		}

		public static void LVClearItems(ListView listView)
		{
			listView.Invoke((MethodInvoker)listView.Items.Clear);
		}

		public static void LVAddItem(ListView listView, ListViewItem item)
		{
			listView.Invoke((MethodInvoker)delegate { listView.Items.Add(item); });
		}
	}
}
