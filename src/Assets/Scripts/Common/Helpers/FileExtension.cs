/*
 * Image file extension constants with leading dots, for PNG and JPG.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
	public static class FileExtension
	{
		public const string PNG_FILE_EXTENTION = ".png";
		public const string JPG_FILE_EXTENTION = ".jpg";
	}
}
