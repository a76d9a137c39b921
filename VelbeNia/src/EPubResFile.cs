/*
 * Base parser whose two parseInfo overloads report success without reading anything; subclasses
 * override them.
 */
using System.IO;

namespace VelbeNia
{
	public class EPubResFile
	{
		public EPubResFile()
		{
		}

		public virtual bool parseInfo(EPubInfo bookInfo, Stream isInfo)
		{
			return true;
		}

		public virtual bool parseInfo(EPubInfo bookInfo, string strFilePath)
		{
			return true;
		}
	}
}
