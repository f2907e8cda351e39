#pragma warning disable 1591

namespace Zentenex {
	
	
	/// <summary>
	///  Kontener zasobu, wygenerowany automatycznie z zestawu zasobu narzędzia kreatora zasobu.
	///  Każdy zamieszczony w tym miejscu element korzysta ze standardowej konwencji nazw tworzonej przez pomijanie prefiksu "Resource" z nazwy każdej klasy napisanej wielkimi literami.
	///  Kontynuowanie pomijania prefiksu "Resource" z nazw wywołań metod ResourceId.
	///  Przykład:
	///  <code>
	///  class Test {
	///      void ReadText () {
	///          /  * Zapisz tekst z zasobu json akt. /
	///          string s = Resource.String.ReadTextString;
	///
	///          /  * Użyj obrazu akt. /
	///          int i = Resource.GetReadImageDrawableId (ResourceDrawable.ReadImage);
	///      }
	///  }
	///  </code>
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		/// <summary>
		///  Atrybuuty elastyczności styli
		///  Klasa atrybutów używana przy pisaniu stylizowanego s zasobu XML lub w głównym manifeście AndroidManifest.xml.
		/// </summary>
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		/// <summary>
		///  Drawable graphics
		/// </summary>
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int Icon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int Icon2 = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int wss4 = 2130837506;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		/// <summary>
		///  Zasoby interfejsu użytkownika
		/// </summary>
		public partial class Id {
			
			// aapt resource value: 0x7f060001
			public const int Dane = 2131034113;
			
			// aapt resource value: 0x7f060003
			public const int MHZ = 2131034115;
			
			// aapt resource value: 0x7f060006
			public const int MuteButton = 2131034118;
			
			// aapt resource value: 0x7f060000
			public const int MyButton = 2131034112;
			
			// aapt resource value: 0x7f060002
			public const int MyButtonRadio = 2131034114;
			
			// aapt resource value: 0x7f060005
			public const int seekBar1 = 2131034117;
			
			// aapt resource value: 0x7f060004
			public const int volume = 2131034116;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		/// <summary>
		///  Zasoby układu
		/// </summary>
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int Main = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int MainView = 2130903041;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		/// <summary>
		///  Zasoby ciągu
		/// </summary>
		public partial class String {
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040002
			public const int Radio = 2130968578;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
