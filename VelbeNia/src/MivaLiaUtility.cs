/*
 * Static wrappers over HttpUtility URL encoding; decoding turns "%20" and "+" into spaces.
 */
using System.Web;

namespace VelbeNia
{
	public class MivaLiaUtility
	{
		static public string urlEncode(string strData)
		{
			return System.Web.HttpUtility.UrlEncode( strData );
		}

		static public string urlDecode(string strData)
		{
			return System.Web.HttpUtility.UrlDecode( strData );
		}
	}
}
