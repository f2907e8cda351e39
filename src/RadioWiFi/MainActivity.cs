/*
 * Lets the phone control a Wi-Fi radio by sending it text commands over UDP. Pressing the connect
 * button starts a UdpListener on local port 8080. It then sends "esp_8266_radio" to port 8080 on
 * the saved IP, or to broadcast if none is saved. When a datagram reading "ok" arrives, the
 * listener stores the sender's address and port in the activity and calls ConnectionSucces, which
 * reveals the radio controls. After that, every control sends a "start:…:stop" command through
 * send to that stored endpoint.
 */
using System;
using System.Globalization;
using System.Text;
using System.Net.Sockets;
using System.Net;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net.Wifi;



namespace Zentenex
{
	[Activity (Label = "Radio WiFi", MainLauncher = true, Icon = "@drawable/icon")]
	public class MainActivity : Activity, SeekBar.IOnSeekBarChangeListener
	{
		private static UdpClient udp;
		private static IPEndPoint udp_ep;
		private Button button;
		private EditText text;
		private EditText mhz;
		public static TextView dane;
		private SeekBar _seekBar;
		private Button buttonRadio;
		private int tmpVol;
		/// <summary>
		/// Filled in by UdpListener from the sender of the "ok" reply; send targets this address
		/// and port, so commands only reach the radio after discovery has succeeded.
		/// </summary>
		public IPAddress ipWifi;
		public int portWifi;

		public Button buttonMute { get; private set; }
		public TextView Volume { get; private set; }
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.Main);
			// Read once at creation; null when nothing has been saved, which makes discovery fall
			// back to broadcast.
			var ip = Application.Context.GetSharedPreferences ("MyAppRadioWifi", FileCreationMode.Private).GetString ("IP", null);

			mhz = FindViewById<EditText> (Resource.Id.MHZ);
			button = FindViewById<Button> (Resource.Id.MyButton);
			buttonRadio = FindViewById<Button> (Resource.Id.MyButtonRadio);
			buttonMute = FindViewById<Button> (Resource.Id.MuteButton);
			dane = FindViewById<TextView> (Resource.Id.Dane);
			Volume = FindViewById<TextView> (Resource.Id.volume);

			_seekBar = FindViewById<SeekBar> (Resource.Id.seekBar1);
			// The volume step 0–15 is sent unchanged in the "vol" command.
			_seekBar.Max = 15;

			if (_seekBar.Progress == 0) {
				buttonMute.Text = "Włącz dźwięk";
			} else {
				buttonMute.Text = "Wycisz";
			}


			// The button's label doubles as the mute state, so the compared strings must match the
			// labels set elsewhere exactly.
			buttonMute.Click += (object sender, EventArgs e) => {
				try {
					if (buttonMute.Text == "Wycisz") {
						send ("start:vol:0:stop");
						buttonMute.Text = "Włącz dźwięk";
						_seekBar.Progress = 0;
					} else {
						buttonMute.Text = "Wycisz";
						// tmpVol holds the last volume the user dragged to; it stays 0 if the bar
						// was never moved, so unmuting then sends "start:vol:0:stop".
						send ("start:vol:" + tmpVol.ToString () + ":stop");
						_seekBar.Progress = tmpVol;
					}
				}
				catch (Exception)
				{
				}
			};


			button.Click += (object sender, EventArgs e) => {
				try
				{
					if (button.Text == "Off")
					{
						send ("start:off:stop");

						button.Text = "On";
					}
						
					else
					{
						// The listener is started before the probe is sent so that the reply has a
						// receiver waiting for it.
						UdpListener udpL = new UdpListener ();
						udpL.StartListening(this);
						dane.Text = "Łączenie...";
						UdpClient udpc = new UdpClient ();
						IPEndPoint iPEnd = new IPEndPoint (ip == null ? IPAddress.Broadcast : IPAddress.Parse (ip), 8080);
						byte[] charToSend = Encoding.ASCII.GetBytes ("esp_8266_radio");
						udpc.Send (charToSend, charToSend.Length, iPEnd);
						udpc.Close ();


					}

				}

				catch(Exception ex)
				{
					dane.Text = ex.Message;
				}

			};


			buttonRadio.Click += (object sender, EventArgs e) => {
				try {
					Double result;
					if (Double.TryParse (mhz.Text.Replace(',','.'), NumberStyles.Float, CultureInfo.InvariantCulture, out result)) {
						// The radio takes tenths of a MHz: typing "98,5" or "98.5" parses to 98.5
						// and is sent as "start:set:985:stop".
						result = result * 10;
						send ("start:set:" + result.ToString () + ":stop");
						dane.Text = "Zmieniono częstotliwość na " +  mhz.Text;

					} else {
						dane.Text = "Wprowadź poprawną wartość liczbową";
					} 
				}
				catch (Exception ex) {
					dane.Text = ex.Message;
				}
					
			};

			_seekBar.ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs e) => {
				// Setting Progress in code, as the mute handler does, raises this event with
				// FromUser false, so the check keeps mute and unmute from sending a second volume
				// command.
				if(e.FromUser)
				{
					send ("start:vol:" + e.Progress.ToString () + ":stop");

					tmpVol=e.Progress;
					if(e.Progress>0)
					{
						buttonMute.Text="Wycisz";
					}else
					{
						buttonMute.Text="Włącz dźwięk";
					}

					Volume.Text="Głośność: "+e.Progress; 
				}
			};
			hide ();
		}


		protected void send(String text, bool isFirstCon=false)
		{
			try{
				WifiManager wifi = (WifiManager)GetSystemService (Context.WifiService);
				byte[] charToSend = Encoding.ASCII.GetBytes (text);
				// Binds the sending socket to this device's Wi-Fi address on local port 8080; a
				// new client is created and closed for each command.
				udp_ep = new IPEndPoint ((uint) wifi.ConnectionInfo.IpAddress, 8080);
				// Podłączenie do lokalnego gniazda
				udp = new UdpClient (udp_ep);

				udp.Send (charToSend, charToSend.Length, ipWifi.ToString(), portWifi);
				udp.Close ();
			}catch(Exception ex)
			{
				dane.Text = ipWifi.ToString()+" "+portWifi+" "+ex.Message;
				dane.Visibility = ViewStates.Visible;
			}
		}

		protected void saveset()
		{
			var prefs = Application.Context.GetSharedPreferences ("MyAppRadioWifi", FileCreationMode.Private);
			var prefEditor = prefs.Edit ();
			prefEditor.PutString ("IP", text.Text);
			prefEditor.Commit();
		}

		public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
		{
		}

		public void OnStartTrackingTouch(SeekBar seekBar)
		{
		}

		public void OnStopTrackingTouch(SeekBar seekBar)
		{
		}

		/// <summary>
		/// Ukryj wszystko oprócz wpisania adresu IP
		/// </summary>
		/// 
		public void hide()
		{
			mhz.Visibility = ViewStates.Invisible;
			_seekBar.Visibility = ViewStates.Invisible;
			buttonMute.Visibility = ViewStates.Invisible;
			buttonRadio.Visibility = ViewStates.Invisible;
			Volume.Visibility = ViewStates.Invisible;
		}

		/// <summary>
		/// Shows the radio controls and hides the connect button once the radio has answered.
		/// </summary>
		internal void ConnectionSucces()
		{
			buttonRadio.Visibility=ViewStates.Visible;
			mhz.Visibility = ViewStates.Visible;
			_seekBar.Visibility = ViewStates.Visible;
			buttonMute.Visibility = ViewStates.Visible;
			Volume.Visibility = ViewStates.Visible;
			dane.Text = "Połączono z "+ipWifi;
			button.Visibility = ViewStates.Invisible;  


		
	}

	}

	class UdpListener
	{
		/// <summary>
		/// Listens on port 8080, the same port number the probe is sent to.
		/// </summary>
		private readonly UdpClient _udpClient = new UdpClient(8080);
		private MainActivity _main;

		public async void StartListening(MainActivity main)
		{      
			_main = main;
			UdpReceiveResult receivedResults;
			// Datagrams other than the exact ASCII text "ok" are ignored and the wait continues.
			while (true)
			{
				receivedResults = await _udpClient.ReceiveAsync();
				if (Encoding.ASCII.GetString(receivedResults.Buffer) == "ok")
					break;
			}
			_main.ipWifi = receivedResults.RemoteEndPoint.Address;
			_main.portWifi=receivedResults.RemoteEndPoint.Port;
			_main.ConnectionSucces ();
		}
	}
}
