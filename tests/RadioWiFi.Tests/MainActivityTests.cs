using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Android;
using Android.App;
using Android.Content;
using Android.Net.Wifi;
using Android.Views;
using Android.Widget;
using Xunit;
using Zentenex;

// One class, so that no two tests share port 8080 or the preferences file at once
public class MainActivityTests : IDisposable
{
	/// <summary>
	/// These controls stay invisible until the radio is found.
	/// </summary>
	static readonly int[] controls = { Resource.Id.MyButtonRadio, Resource.Id.MHZ, Resource.Id.volume, Resource.Id.seekBar1, Resource.Id.MuteButton };

	// Plays the radio on 127.0.0.2:8080: answers discovery, records every other datagram
	readonly UdpClient radio = new UdpClient (new IPEndPoint (IPAddress.Parse ("127.0.0.2"), 8080));
	readonly List<string> received = new List<string> ();
	Activity activity;

	public void Dispose ()
	{
		radio.Close ();
		WifiInfo.Address = 0x0100007f;
	}

	void Launch () => activity = Phone.Launch (typeof (MainActivity).Assembly);

	T View<T> (int id) where T : View => activity.FindViewById<T> (id);

	/// <summary>
	/// Polls the condition for up to 5000 ms and fails the test if it never becomes true.
	/// </summary>
	static void Until (Func<bool> done) => Assert.True (SpinWait.SpinUntil (done, 5000));

	void Connect ()
	{
		new Thread (() => {
			try {
				while (true) {
					var from = new IPEndPoint (IPAddress.Any, 0);
					var text = Encoding.ASCII.GetString (radio.Receive (ref from));
					if (text == "esp_8266_radio")
						radio.Send (Encoding.ASCII.GetBytes ("ok"), 2, new IPEndPoint (from.Address, 8080));
					else
						lock (received)
							received.Add (text);
				}
			} catch (Exception) {
			}
		}) { IsBackground = true }.Start ();
		// The address is written to the preferences file before Launch, so it is already there
		// when the activity starts.
		Application.Context.GetSharedPreferences ("MyAppRadioWifi", FileCreationMode.Private).Edit ().PutString ("IP", "127.0.0.2").Commit ();
		Launch ();
		View<Button> (Resource.Id.MyButton).PerformClick ();
		Until (() => View<TextView> (Resource.Id.Dane).Text == "Połączono z 127.0.0.2");
	}

	void AssertReceived (params string[] datagrams)
	{
		// Waits only until enough datagrams have arrived, so any extra or out-of-order datagram
		// still fails the comparison that follows.
		Until (() => received.Count >= datagrams.Length);
		lock (received)
			Assert.Equal (datagrams, received);
	}

	[Fact]
	public void StartShowsOnlyOnAndTheStatusLine ()
	{
		Launch ();
		Assert.Equal ("On", View<Button> (Resource.Id.MyButton).Text);
		Assert.Equal (ViewStates.Visible, View<Button> (Resource.Id.MyButton).Visibility);
		Assert.Equal (ViewStates.Visible, View<TextView> (Resource.Id.Dane).Visibility);
		foreach (var id in controls)
			Assert.Equal (ViewStates.Invisible, View<View> (id).Visibility);
		Assert.Equal ("Włącz dźwięk", View<Button> (Resource.Id.MuteButton).Text);
		Assert.Equal (15, View<SeekBar> (Resource.Id.seekBar1).Max);
	}

	[Fact]
	public void ConnectFindsTheRadioAndShowsTheControls ()
	{
		Connect ();
		foreach (var id in controls)
			Assert.Equal (ViewStates.Visible, View<View> (id).Visibility);
		Assert.Equal (ViewStates.Invisible, View<Button> (Resource.Id.MyButton).Visibility);
	}

	[Fact]
	public void FrequencySendsTenthsOfMegahertzAndRefusesText ()
	{
		Connect ();
		View<EditText> (Resource.Id.MHZ).Text = "abc";
		View<Button> (Resource.Id.MyButtonRadio).PerformClick ();
		Assert.Equal ("Wprowadź poprawną wartość liczbową", View<TextView> (Resource.Id.Dane).Text);
		// The comma is the decimal separator, and the expected datagram carries 101,5 MHz as 1015,
		// tenths of a megahertz.
		View<EditText> (Resource.Id.MHZ).Text = "101,5";
		View<Button> (Resource.Id.MyButtonRadio).PerformClick ();
		Assert.Equal ("Zmieniono częstotliwość na 101,5", View<TextView> (Resource.Id.Dane).Text);
		AssertReceived ("start:set:1015:stop");
	}

	[Fact]
	public void SendFromAPhoneAddressEndingIn128OrMore ()
	{
		// The stub's address puts the first octet in the low byte, so 0x7f is 127 and the high
		// byte 0xc8 is 200. The value is above int.MaxValue, which is why the cast is unchecked.
		WifiInfo.Address = unchecked ((int) 0xc800007f); // 127.0.0.200
		Connect ();
		View<SeekBar> (Resource.Id.seekBar1).Drag (3);
		AssertReceived ("start:vol:3:stop");
	}

	[Fact]
	public void VolumeDragThenMuteAndUnmute ()
	{
		Connect ();
		var seekBar = View<SeekBar> (Resource.Id.seekBar1);
		var mute = View<Button> (Resource.Id.MuteButton);
		seekBar.Drag (7);
		Assert.Equal ("Głośność: 7", View<TextView> (Resource.Id.volume).Text);
		Assert.Equal ("Wycisz", mute.Text);
		// Muting sets the bar to 0, and unmuting brings back 7, which gives the three volume
		// datagrams expected below.
		mute.PerformClick ();
		Assert.Equal (0, seekBar.Progress);
		Assert.Equal ("Włącz dźwięk", mute.Text);
		mute.PerformClick ();
		Assert.Equal (7, seekBar.Progress);
		Assert.Equal ("Wycisz", mute.Text);
		AssertReceived ("start:vol:7:stop", "start:vol:0:stop", "start:vol:7:stop");
	}
}
