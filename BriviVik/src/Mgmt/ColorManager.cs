/*
 * Keeps a name-to-hex map of CSS color names and converts colors between hex text, ARGB ints and
 * Color values. One shared instance is created when the class is initialized, and getInstance
 * returns it. parseCSSColor resolves names through that instance's map. initKnownedColorName must
 * therefore have filled the map first; otherwise every name resolves to an empty string and comes
 * back black. The hex parsers accept "#rgb" and "#rrggbb". Other shapes and unparsable digits give
 * black, except in parseColorHexToInt, which lets a bad digit throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BriviVik.Mgmt {
	internal class ColorManager {

		#region Color Maps
		/// <summary>
		/// Lookups match keys exactly. The keys filled in below are lower-case, and parseCSSColor
		/// lower-cases names before looking them up.
		/// </summary>
		private SortedList<string, string> _CSS_Color = new SortedList<string, string>();
		#endregion

		#region Singleton
		/// <summary>
		/// Assigned by the static initializer, so getInstance returns this instance from the first
		/// access on.
		/// </summary>
		protected static ColorManager mSingleton = new ColorManager();
		
		public static void createInstance() {
			if (mSingleton == null) {
				lock (mSingleton) {
					mSingleton = new ColorManager();
				}
			}
		}
		
		public static ColorManager getInstance() {
			return mSingleton;
		}
		#endregion
		
		#region Operation for Color Map
		
		//http://htmlcolorcodes.com/color-names/
		public void initKnownedColorName() {
			// Clearing first lets this run more than once; SortedList.Add throws on a key that is
			// already present.
			_CSS_Color.Clear();
			_CSS_Color.Add("aliceblue", "#F0F8FF");
			_CSS_Color.Add("antiquewhite", "#FAEBD7");
			_CSS_Color.Add("aqua", "#00FFFF");
			_CSS_Color.Add("aquamarine", "#7FFFD4");
			_CSS_Color.Add("azure", "#F0FFFF");
			_CSS_Color.Add("beige", "#F5F5DC");
			_CSS_Color.Add("bisque", "#FFE4C4");
			_CSS_Color.Add("black", "#000000");
			_CSS_Color.Add("blanchedalmond", "#FFEBCD");
			_CSS_Color.Add("blue", "#0000FF");
			_CSS_Color.Add("blueviolet", "#8A2BE2");
			_CSS_Color.Add("brown", "#A52A2A");
			_CSS_Color.Add("burlywood", "#DEB887");
			_CSS_Color.Add("cadetblue", "#5F9EA0");
			_CSS_Color.Add("chartreuse", "#7FFF00");
			_CSS_Color.Add("chocolate", "#D2691E");
			_CSS_Color.Add("coral", "#FF7F50");
			_CSS_Color.Add("cornflowerblue", "#6495ED");
			_CSS_Color.Add("cornsilk", "#FFF8DC");
			_CSS_Color.Add("crimson", "#DC143C");
			// A hex value may repeat, as here with "aqua", because only keys must be unique.
			_CSS_Color.Add("cyan", "#00FFFF");
			_CSS_Color.Add("darkblue", "#00008B");
			_CSS_Color.Add("darkcyan", "#008B8B");
			_CSS_Color.Add("darkgoldenrod", "#B8860B");
			_CSS_Color.Add("darkgray", "#A9A9A9");
			_CSS_Color.Add("darkgreen", "#006400");
			_CSS_Color.Add("darkgrey", "#A9A9A9");
			_CSS_Color.Add("darkkhaki", "#BDB76B");
			_CSS_Color.Add("darkmagenta", "#8B008B");
			_CSS_Color.Add("darkolivegreen", "#556B2F");
			_CSS_Color.Add("darkorange", "#FF8C00");
			_CSS_Color.Add("darkorchid", "#9932CC");
			_CSS_Color.Add("darkred", "#8B0000");
			_CSS_Color.Add("darksalmon", "#E9967A");
			_CSS_Color.Add("darkseagreen", "#8FBC8F");
			_CSS_Color.Add("darkslateblue", "#483D8B");
			_CSS_Color.Add("darkslategray", "#2F4F4F");
			_CSS_Color.Add("darkslategrey", "#2F4F4F");
			_CSS_Color.Add("darkturquoise", "#00CED1");
			_CSS_Color.Add("darkviolet", "#9400D3");
			_CSS_Color.Add("deeppink", "#FF1493");
			_CSS_Color.Add("deepskyblue", "#00BFFF");
			_CSS_Color.Add("dimgray", "#696969");
			_CSS_Color.Add("dimgrey", "#696969");
			_CSS_Color.Add("dodgerblue", "#1E90FF");
			_CSS_Color.Add("firebrick", "#B22222");
			_CSS_Color.Add("floralwhite", "#FFFAF0");
			_CSS_Color.Add("forestgreen", "#228B22");
			_CSS_Color.Add("fuchsia", "#FF00FF");
			_CSS_Color.Add("gainsboro", "#DCDCDC");
			_CSS_Color.Add("ghostwhite", "#F8F8FF");
			_CSS_Color.Add("gold", "#FFD700");
			_CSS_Color.Add("goldenrod", "#DAA520");
			_CSS_Color.Add("gray", "#808080");
			_CSS_Color.Add("green", "#008000");
			_CSS_Color.Add("greenyellow", "#ADFF2F");
			_CSS_Color.Add("grey", "#808080");
			_CSS_Color.Add("honeydew", "#F0FFF0");
			_CSS_Color.Add("hotpink", "#FF69B4");
			_CSS_Color.Add("indianred", "#CD5C5C");
			_CSS_Color.Add("indigo", "#4B0082");
			_CSS_Color.Add("ivory", "#FFFFF0");
			_CSS_Color.Add("khaki", "#F0E68C");
			_CSS_Color.Add("lavender", "#E6E6FA");
			_CSS_Color.Add("lavenderblush", "#FFF0F5");
			_CSS_Color.Add("lawngreen", "#7CFC00");
			_CSS_Color.Add("lemonchiffon", "#FFFACD");
			_CSS_Color.Add("lightblue", "#ADD8E6");
			_CSS_Color.Add("lightcoral", "#F08080");
			_CSS_Color.Add("lightcyan", "#E0FFFF");
			_CSS_Color.Add("lightgoldenrodyellow", "#FAFAD2");
			_CSS_Color.Add("lightgray", "#D3D3D3");
			_CSS_Color.Add("lightgreen", "#90EE90");
			_CSS_Color.Add("lightgrey", "#D3D3D3");
			_CSS_Color.Add("lightpink", "#FFB6C1");
			_CSS_Color.Add("lightsalmon", "#FFA07A");
			_CSS_Color.Add("lightseagreen", "#20B2AA");
			_CSS_Color.Add("lightskyblue", "#87CEFA");
			_CSS_Color.Add("lightslategray", "#778899");
			_CSS_Color.Add("lightslategrey", "#778899");
			_CSS_Color.Add("lightsteelblue", "#B0C4DE");
			_CSS_Color.Add("lightyellow", "#FFFFE0");
			_CSS_Color.Add("lime", "#00FF00");
			_CSS_Color.Add("limegreen", "#32CD32");
			_CSS_Color.Add("linen", "#FAF0E6");
			_CSS_Color.Add("magenta", "#FF00FF");
			_CSS_Color.Add("maroon", "#800000");
			_CSS_Color.Add("mediumaquamarine", "#66CDAA");
			_CSS_Color.Add("mediumblue", "#0000CD");
			_CSS_Color.Add("mediumorchid", "#BA55D3");
			_CSS_Color.Add("mediumpurple", "#9370DB");
			_CSS_Color.Add("mediumseagreen", "#3CB371");
			_CSS_Color.Add("mediumslateblue", "#7B68EE");
			_CSS_Color.Add("mediumspringgreen", "#00FA9A");
			_CSS_Color.Add("mediumturquoise", "#48D1CC");
			_CSS_Color.Add("mediumvioletred", "#C71585");
			_CSS_Color.Add("midnightblue", "#191970");
			_CSS_Color.Add("mintcream", "#F5FFFA");
			_CSS_Color.Add("mistyrose", "#FFE4E1");
			_CSS_Color.Add("moccasin", "#FFE4B5");
			_CSS_Color.Add("navajowhite", "#FFDEAD");
			_CSS_Color.Add("navy", "#000080");
			_CSS_Color.Add("oldlace", "#FDF5E6");
			_CSS_Color.Add("olive", "#808000");
			_CSS_Color.Add("olivedrab", "#6B8E23");
			_CSS_Color.Add("orange", "#FFA500");
			_CSS_Color.Add("orangered", "#FF4500");
			_CSS_Color.Add("orchid", "#DA70D6");
			_CSS_Color.Add("palegoldenrod", "#EEE8AA");
			_CSS_Color.Add("palegreen", "#98FD98");
			_CSS_Color.Add("paleturquoise", "#AFEEEE");
			_CSS_Color.Add("palevioletred", "#DB7093");
			_CSS_Color.Add("papayawhip", "#FFEFD5");
			_CSS_Color.Add("peachpuff", "#FFDAB9");
			_CSS_Color.Add("peru", "#CD853F");
			_CSS_Color.Add("pink", "#FFC0CD");
			_CSS_Color.Add("plum", "#DDA0DD");
			_CSS_Color.Add("powderblue", "#B0E0E6");
			_CSS_Color.Add("purple", "#800080");
			_CSS_Color.Add("red", "#FF0000");
			_CSS_Color.Add("rosybrown", "#BC8F8F");
			_CSS_Color.Add("royalblue", "#4169E1");
			_CSS_Color.Add("saddlebrown", "#8B4513");
			_CSS_Color.Add("salmon", "#FA8072");
			_CSS_Color.Add("sandybrown", "#F4A460");
			_CSS_Color.Add("seagreen", "#2E8B57");
			_CSS_Color.Add("seashell", "#FFF5EE");
			_CSS_Color.Add("sienna", "#A0522D");
			_CSS_Color.Add("silver", "#C0C0C0");
			_CSS_Color.Add("skyblue", "#87CEEB");
			_CSS_Color.Add("slateblue", "#6A5ACD");
			_CSS_Color.Add("slategray", "#708090");
			_CSS_Color.Add("slategrey", "#708090");
			_CSS_Color.Add("snow", "#FFFAFA");
			_CSS_Color.Add("springgreen", "#00FF7F");
			_CSS_Color.Add("steelblue", "#4682B4");
			_CSS_Color.Add("tan", "#D2B48C");
			_CSS_Color.Add("teal", "#008080");
			_CSS_Color.Add("thistle", "#D8BFD8");
			_CSS_Color.Add("tomato", "#FF6347");
			_CSS_Color.Add("turquoise", "#40E0D0");
			_CSS_Color.Add("violet", "#EE82EE");
			_CSS_Color.Add("wheat", "#F5DEB3");
			_CSS_Color.Add("white", "#FFFFFF");
			_CSS_Color.Add("whitesmoke", "#F5F5F5");
			_CSS_Color.Add("yellow", "#FFFF00");
			_CSS_Color.Add("yellowgreen", "#9ACD32");
		}
		
		/// <summary>
		/// Case-sensitive: "Red" is not found, though "red" is.
		/// </summary>
		public bool isContainsKey_CSS_Color(string strKey) {
			return _CSS_Color.ContainsKey(strKey);
		}
		
		public void addData_CSS_Color(string strKey, string txtColor) {
			// Throws if strKey is already present, so check with isContainsKey_CSS_Color first.
			_CSS_Color.Add(strKey, txtColor);
		}
		
		/// <summary>
		/// A missing key throws inside the indexer, and that exception is caught, so unknown names
		/// come back as an empty string.
		/// </summary>
		public string getValue_CSS_Color(string strKey) {
			try {
				return _CSS_Color[strKey];
			}
			catch (Exception e) {
				
			}
			return "";
		}
		
		#endregion
		
		#region Utility
		// convert the color code to int value
		public static int parseColorHexToInt(String hexColor) {
			// Accepts only the exact "#rrggbb" shape. Any other shape returns black's ARGB value,
			// and a non-hex digit makes Int32.Parse throw out of this method.
			int red = 0;
			int green = 0;
			int blue = 0;
			if(hexColor.StartsWith("#") && hexColor.Length == 7) { //#ff0000 형식
				red = Int32.Parse(hexColor.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
				green = Int32.Parse(hexColor.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
				blue = Int32.Parse(hexColor.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
				// FromArgb with three components sets alpha to 255. For example, "#FF0000" becomes
				// 0xFFFF0000, which is -65536 as an int.
				return Color.FromArgb(red, green, blue).ToArgb();
			}
			return Color.Black.ToArgb();
		}
		
		// convert the color code to Color instance
		public static Color parseColorIntToColor(int intColor) {
			// The int is read as ARGB, alpha included, so a value from parseColorHexToInt converts
			// back to the same color.
			return Color.FromArgb(intColor);
		}
		
		public static Color parseHexaColor(string strColor) {
			// The '#' may sit anywhere in the string; only the length picks a format. A misplaced
			// '#' then fails to parse inside the try block and ends as black.
			if(strColor.IndexOf("#") >= 0) {
				if(strColor.Length == 4) { //#fff 형식
					try {
						// Each short digit is doubled. For example, "#1a3" becomes 0x11, 0xaa and
						// 0x33, which are 17, 170 and 51.
						int red = Int32.Parse(strColor.Substring(1, 1) + strColor.Substring(1, 1), System.Globalization.NumberStyles.HexNumber);
						int green = Int32.Parse(strColor.Substring(2, 1) + strColor.Substring(2, 1), System.Globalization.NumberStyles.HexNumber);
						int blue = Int32.Parse(strColor.Substring(3, 1) + strColor.Substring(3, 1), System.Globalization.NumberStyles.HexNumber);
						return Color.FromArgb(red, green, blue);
					}
					catch(Exception e2) {}
				}
				else if(strColor.Length == 7) { //#ff0000 형식
					try {
						// Two hex digits per channel. For example, "#FF8000" gives 255, 128 and 0.
						int red = Int32.Parse(strColor.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
						int green = Int32.Parse(strColor.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
						int blue = Int32.Parse(strColor.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
						return Color.FromArgb(red, green, blue);
					}
					catch(Exception e2) {}
				}
			}
			// Reached when there is no '#', when the length is neither 4 nor 7, or when a digit
			// fails to parse.
			return Color.Black;
		}
		
		public static Color parseCSSColor(string strColor) {
			// 우선 border-color:transparent !important:의 important 문구를 제거한다
			if(strColor.IndexOf("!important") >= 0){
				// This drops the last ten characters, the length of "!important", so the marker is
				// taken to end the string. For example, "red !important" becomes "red " and then
				// "red" after trimming.
				strColor = strColor.Substring(0, strColor.Length-10);
				strColor = strColor.Trim();
			}
			
			if(strColor.IndexOf("#") < 0) {
				// A name is lower-cased and looked up in the map. An unknown name such as
				// "transparent" maps to an empty string, which has no '#', so the result falls
				// through to black.
				strColor = getInstance().getValue_CSS_Color(strColor.ToLower());
			}
			
			// 변환된 strColor로 판단한다
			if(strColor.IndexOf("#") >= 0) {
				// From here on the steps match parseHexaColor, now applied to the possibly
				// resolved string.
				if(strColor.Length == 4) { //#fff 형식
					try {
						int red = Int32.Parse(strColor.Substring(1, 1) + strColor.Substring(1, 1), System.Globalization.NumberStyles.HexNumber);
						int green = Int32.Parse(strColor.Substring(2, 1) + strColor.Substring(2, 1), System.Globalization.NumberStyles.HexNumber);
						int blue = Int32.Parse(strColor.Substring(3, 1) + strColor.Substring(3, 1), System.Globalization.NumberStyles.HexNumber);
						return Color.FromArgb(red, green, blue);
					}
					catch(Exception e2) {}
				}
				else if(strColor.Length == 7) { //#ff0000 형식
					try {
						int red = Int32.Parse(strColor.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
						int green = Int32.Parse(strColor.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
						int blue = Int32.Parse(strColor.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
						return Color.FromArgb(red, green, blue);
					}
					catch(Exception e2) {}
				}
			}
			
			// Black covers unknown names, unsupported lengths and unparsable digits.
			return Color.Black;
			
		}
		
		public static string parseColorToHex(Color c) {
			// X2 writes each channel as two upper-case hex digits, and alpha is dropped. For
			// example, (10, 200, 255) becomes "#0AC8FF".
			return "#"+c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
		}
		
		#endregion
	}
}
