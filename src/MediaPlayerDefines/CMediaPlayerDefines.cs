/*
 * Holds a static registry key path string shared within this assembly.
 */
namespace MediaPlayerDefines
{
	internal static class CMediaPlayerDefines
	{
		public static string ITUNES_INSTALLED_REGISTRY_KEY = "SOFTWARE\\Apple Computer, Inc.\\iTunes";
	}
} //namespace MediaPlayerDefines
