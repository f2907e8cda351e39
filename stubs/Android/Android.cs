// Stand-in for Mono.Android and the phone, which can't be had here: only the members that RadioWiFi calls,
// and the launcher that starts its MainLauncher activity and delivers a user's taps typed on standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Net.Wifi;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android
{
	public static class Phone
	{
		public static Activity Launch (Assembly app)
		{
			var activity = (Activity) Activator.CreateInstance (app.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true));
			activity.OnCreate (null);
			return activity;
		}

		static void Main (string[] args)
		{
			Console.OutputEncoding = new UTF8Encoding ();
			var activity = Launch (Assembly.LoadFrom (args [0]));
			for (var line = ""; line != null; line = Console.ReadLine ()) {
				var word = line.Split (new[] { ' ' }, 3);
				var view = word.Length > 1 && activity.Views.ContainsKey (word [1]) ? activity.Views [word [1]] : null;
				if (line == "" || word [0] == "click" && view != null)
					view?.PerformClick ();
				else if (word [0] == "type" && view is TextView text && word.Length == 3)
					text.Text = word [2];
				else if (word [0] == "seek" && view is SeekBar bar && word.Length == 3 && int.TryParse (word [2], out var progress))
					bar.Drag (progress);
				else {
					Console.WriteLine ("unknown: " + line);
					continue;
				}
				foreach (var shown in activity.Views.Where (v => v.Value.Visibility == ViewStates.Visible))
					Console.WriteLine (shown.Value.GetType ().Name + " " + shown.Key + " " + ((shown.Value as TextView)?.Text ?? (shown.Value as SeekBar)?.Progress.ToString ()));
				Console.WriteLine ();
			}
		}
	}
}

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
	}

	public class Application
	{
		public static Context Context { get; } = new Context ();
	}

	public class Activity : Context
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		internal readonly Dictionary<string, View> Views = new Dictionary<string, View> ();

		protected internal virtual void OnCreate (Bundle bundle)
		{
		}

		// Inflates the layout from the app's embedded .axml, the ids from the app's Resource class
		public void SetContentView (int layoutResID)
		{
			var app = GetType ().Assembly;
			var name = Resource (app, "Layout").GetFields ().First (f => (int) f.GetValue (null) == layoutResID).Name;
			var ids = Resource (app, "Id");
			foreach (var element in XElement.Load (app.GetManifestResourceStream (app.GetManifestResourceNames ().First (n => n.EndsWith ("." + name + ".axml")))).Descendants ()) {
				var type = Type.GetType ("Android.Widget." + element.Name.LocalName);
				if (type == null)
					continue;
				var id = ((string) element.Attribute (android + "id")).Split ('/') [1];
				var view = Views [id] = (View) Activator.CreateInstance (type);
				view.Id = (int) ids.GetField (id).GetValue (null);
				if (view is TextView text)
					text.Text = (string) element.Attribute (android + "text") ?? "";
			}
		}

		static Type Resource (Assembly app, string kind) => app.GetTypes ().First (t => t.FullName.EndsWith ("Resource+" + kind));

		public T FindViewById<T> (int id) where T : View => Views.Values.OfType<T> ().FirstOrDefault (v => v.Id == id);
	}
}

namespace Android.Content
{
	public enum FileCreationMode
	{
		Private
	}

	public class Context
	{
		public const string WifiService = "wifi";

		/// <summary>
		/// Only the wifi service exists here and any other name gives null, whereas Android returns
		/// its own service objects for the other names.
		/// </summary>
		public object GetSystemService (string name) => name == WifiService ? new WifiManager () : null;

		/// <summary>
		/// Each call builds a new object that reads the file afresh, whereas Android hands back one
		/// cached instance per name.
		/// </summary>
		public SharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => new SharedPreferences ("shared_prefs/" + name + ".xml");
	}

	// Kept as Android keeps them: <map><string name="IP">127.0.0.2</string></map>; its own editor
	public class SharedPreferences
	{
		readonly string path;
		readonly Dictionary<string, string> map = new Dictionary<string, string> ();

		internal SharedPreferences (string path)
		{
			this.path = path;
			if (File.Exists (path))
				foreach (var e in XElement.Load (path).Elements ("string"))
					map [(string) e.Attribute ("name")] = e.Value;
		}

		public string GetString (string key, string defValue) => map.TryGetValue (key, out var value) ? value : defValue;

		/// <summary>
		/// The editor is the preferences object itself, so PutString changes what GetString returns
		/// before Commit, unlike Android, where edits show only after Commit or Apply.
		/// </summary>
		public SharedPreferences Edit () => this;

		public SharedPreferences PutString (string key, string value)
		{
			map [key] = value;
			return this;
		}

		public void Commit ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			new XElement ("map", map.Select (e => new XElement ("string", new XAttribute ("name", e.Key), e.Value))).Save (path);
		}
	}
}

namespace Android.Net.Wifi
{
	public class WifiManager
	{
		public WifiInfo ConnectionInfo => new WifiInfo ();
	}

	public class WifiInfo
	{
		// The phone's address, 127.0.0.1 unless a test sets another, as Android gives it: the first octet in the low byte
		public static int Address = 0x0100007f;

		public int IpAddress => Address;
	}
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues ()
		{
		}
	}
}

namespace Android.Views
{
	public enum ViewStates
	{
		Visible,
		Invisible
	}

	public class View
	{
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public event EventHandler Click;

		public void PerformClick () => Click?.Invoke (this, EventArgs.Empty);
	}
}

namespace Android.Widget
{
	public class TextView : View
	{
		public string Text { get; set; }
	}

	public class EditText : TextView
	{
	}

	public class Button : TextView
	{
	}

	public class SeekBar : View
	{
		/// <summary>
		/// Max starts at 0 in this stub, while Android's default is 100.
		/// </summary>
		public int Max { get; set; }
		/// <summary>
		/// Setting Progress directly raises no ProgressChanged here, whereas Android raises it with
		/// FromUser false.
		/// </summary>
		public int Progress { get; set; }
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		// A user's drag of the bar, as far as it goes
		public void Drag (int progress)
		{
			Progress = Math.Max (0, Math.Min (progress, Max));
			ProgressChanged?.Invoke (this, new ProgressChangedEventArgs { Progress = Progress, FromUser = true });
		}

		public class ProgressChangedEventArgs : EventArgs
		{
			public int Progress { get; set; }
			public bool FromUser { get; set; }
		}

		public interface IOnSeekBarChangeListener
		{
		}
	}
}
