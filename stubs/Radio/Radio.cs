// Stand-in for the ESP8266 FM radio, which can't be had here: it answers the app's discovery on UDP port 8080
// and prints each command it receives. Usage: Radio.exe [address], 127.0.0.2 when none is given.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Radio
{
	static void Main (string[] args)
	{
		var udp = new UdpClient (new IPEndPoint (IPAddress.Parse (args.Length > 0 ? args [0] : "127.0.0.2"), 8080));
		while (true) {
			var from = new IPEndPoint (IPAddress.Any, 0);
			var text = Encoding.ASCII.GetString (udp.Receive (ref from));
			var word = text.Split (':');
			try {
				switch (word.Length == 4 && word [0] == "start" && word [3] == "stop" ? word [1] : text) {
				case "esp_8266_radio":
					udp.Send (Encoding.ASCII.GetBytes ("ok"), 2, new IPEndPoint (from.Address, 8080));
					break;
				case "start:off:stop":
					Console.WriteLine ("off");
					break;
				case "set":
					Console.WriteLine ("frequency " + (double.Parse (word [2], CultureInfo.InvariantCulture) / 10).ToString (CultureInfo.InvariantCulture) + " MHz");
					break;
				case "vol":
					Console.WriteLine ("volume " + int.Parse (word [2]));
					break;
				default:
					throw new FormatException ();
				}
			} catch (Exception) {
				Console.WriteLine ("unknown: " + text);
			}
		}
	}
}
