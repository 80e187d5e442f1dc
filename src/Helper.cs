/*
 * Decides once whether this is the guitar edition by searching the entry assembly name, then
 * caches the flag.
 */
using System;
using DotNetIdeas.CF.RunTime;

namespace SightReader
{
	public class Helper
	{
		static bool _assemblyChecked = false;
		static bool _isForGuitar = false;
		public static bool IsForGuitar
		{
			get
			{
				if(!_assemblyChecked)
				{
					_isForGuitar = SafeNative.GetEntryAssembly().IndexOf("Guitar") > 0;
					_assemblyChecked = true;
				}
				return _isForGuitar;
			}
		}
	}
}
