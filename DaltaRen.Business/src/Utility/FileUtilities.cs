using System.IO;

namespace DaltaRen.Business.Utility
{
	/// <summary>
	/// Provides utility file access functions
	/// </summary>
	public static class FileUtilities
	{
		/// <summary>
		/// Gets the current path
		/// </summary>
		/// <returns>Absolute path to the current execution dir</returns>
		public static string CurrentPath()
		{
			return System.Windows.Forms.Application.StartupPath;
		}

		/// <summary>
		/// Gets a fully qualified path from a given path (either relative path or slightly qualified address to an execution directory item -- specifically: this aims to assist with moving up several directory levels
		/// </summary>
		/// <param name="path1">Absolute or relative path</param>
		/// <param name="path2">Absolute or relative path</param>
		/// <returns>Fully qualified absolute path (based from currnet execution directory) </returns>
		public static string AppendPath(string path1, string path2)
		{
			string path = path1;
			if ((path == CurrentPath()) && (path2.StartsWith(path)))
			{
				return path2;
			}
			// Adds a backslash only when neither side supplies one, e.g. "C:\App" + "Data" gives
			// "C:\App\Data".
			if ((path.EndsWith("\\") == false) && (path2.StartsWith("\\") == false))
			{
				path = path + "\\";
			}
			// Collapses doubled separators when both sides supply one, e.g. "C:\App\" + "\Data"
			// gives "C:\App\Data". A UNC prefix "\\server" would be collapsed too.
			path = (path + path2).Replace("\\\\", "\\");
			return path;
		}

		/// <summary>
		/// Creates a folder, either absolure or relative
		/// </summary>
		/// <param name="path">The path to the folder to create</param>
		/// <param name="appendCurrentPath">Appends the given path to the current path</param>
		public static void CreateFolder(string path, bool appendCurrentPath = true)
		{
			if (appendCurrentPath)
			{
				path = AppendPath(CurrentPath(), path);
			}
			// Takes the parent of the given path, so the last segment is treated as a file name
			// and is not created. "Logs\a.txt" creates "Logs", and "Logs\Sub" creates only "Logs".
			path = Path.GetDirectoryName(path);
			if (Directory.Exists(path) == false)
			{
				Directory.CreateDirectory(path);
			}
		}

		/// <summary>
		/// Deletes a Folder
		/// </summary>
		/// <param name="path">Absolute or relative path to a folder</param>
		/// <param name="recursive">For removal of file hierarchy</param>
		/// <param name="appendCurrentPath">Optional - appends absolute path, being the current execution directory, to the given absolute path. </param>
		public static void DeleteFolder(string path, bool recursive = true, bool appendCurrentPath = true)
		{
			if (appendCurrentPath)
			{
				path = AppendPath(CurrentPath(), path);
			}
			// Unlike CreateFolder, the folder named by the whole path, including its last segment, is deleted.
			path = Path.GetFullPath(path);
			Directory.Delete(path, recursive);
		}

		/// <summary>
		/// Detects existence of a folder
		/// </summary>
		/// <param name="path">Absolute or relative path to a folder</param>
		/// <param name="appendCurrentPath">Optional - appends absolute path, being the current execution directory, to the given absolute path. </param>
		/// <returns></returns>
		public static bool FolderExists(string path, bool appendCurrentPath = true)
		{
			if (appendCurrentPath)
			{
				path = AppendPath(CurrentPath(), path);
			}
			// Checks the directory named by path itself, including its last segment.
			path = Path.GetFullPath(path);
			return Directory.Exists(path);
		}

		/// <summary>
		/// Removes a file from disk
		/// </summary>
		/// <param name="path">Absolute path to the directory containing the file</param>
		/// <param name="file">The file name to be detected and removed</param>
		/// <param name="appendCurrentPath">Optional - appends absolute path, being the current execution directory, to the given absolute path. </param>
		public static void DeleteFile(string path, string file, bool appendCurrentPath = true)
		{
			// Joins folder and file first; the optional current-path prefix is then applied to the
			// combined path.
			DeleteFile(AppendPath(path, file), appendCurrentPath);
		}

		/// <summary>
		/// Removes a file from disk. 
		/// </summary>
		/// <param name="path">Absolute or relative path to a file</param>
		/// <param name="appendCurrentPath">Optional - appends absolute path, being the current execution directory, to the given absolute path. </param>
		public static void DeleteFile(string path, bool appendCurrentPath = true)
		{
			if (appendCurrentPath)
			{
				path = AppendPath(CurrentPath(), path);
			}
			// Deletes only when the containing folder and the file both exist, so a missing file
			// is silently ignored.
			if (FolderExists(Path.GetDirectoryName(path), false) && FileExists(path, false))
			{
				File.Delete(path);
			}
		}

		/// <summary>
		/// Detects existence of a file
		/// </summary>
		/// <param name="path">Absolute path to the folder containing the file</param>
		/// <param name="file">The file name to be detected </param>
		/// <param name="appendCurrentPath">Optional - appends absolute path, being the current execution directory, to the given absolute path. </param>
		public static bool FileExists(string path, string file, bool appendCurrentPath = true)
		{
			return FileExists(AppendPath(path, file), appendCurrentPath);
		}

		/// <summary>
		/// Detects existence of a file
		/// </summary>
		/// <param name="path">Absolute or relative path of a file</param>
		/// <param name="appendCurrentPath">Optional - appends absolute path, being the current execution directory, to the given absolute path. </param>
		public static bool FileExists(string path, bool appendCurrentPath = true)
		{
			if (appendCurrentPath)
			{
				path = AppendPath(CurrentPath(), path);
			}
			// The folder check comes first and calls Path.GetDirectoryName on the full path.
			return FolderExists(Path.GetDirectoryName(path), false) && File.Exists(path);
		}

		/// <summary>
		/// Path file name without full path
		/// </summary>
		/// <param name="path">Absolute or relative path of a file</param>
		/// <param name="includeExtension">Indicates whether to include the file extension</param>
		public static string GetFileName(this string path, bool includeExtension = false)
		{
			if (includeExtension)
			{
				return Path.GetFileName(path);
			}
			else
			{
				return Path.GetFileNameWithoutExtension(path);
			}
		}

		/// <summary>
		/// Returns the extension of the specified file
		/// </summary>
		/// <param name="path">The path of the file to retrieve extension from</param>
		/// <param name="appendCurrentPath">Indicates whether to append the current path to the specified path</param>
		/// <returns>The extension of the specified file</returns>
		public static string FileExtension(string path, bool appendCurrentPath = true)
		{
			if (appendCurrentPath)
			{
				path = AppendPath(CurrentPath(), path);
			}
			return Path.GetExtension(path);
		}

		/// <summary>
		/// Returns a fully qualified path from the given path, under the presumption that the path is relative to the current execution directory
		/// </summary>
		/// <param name="path">Relative path</param>
		/// <returns>Fully qualified pathc</returns>
		public static string GetFullPath(string path)
		{
			return AppendPath(CurrentPath(), path);
		}

		/// <summary>
		/// Gets the path of the help file
		/// </summary>
		/// <returns>Returns a string representing the "Help" file</returns>
		public static string HelpFilePath()
		{
			// Relative to the startup directory, so the help file must ship in a HelpFiles
			// subfolder beside the executable.
			return AppendPath(CurrentPath(), @"HelpFiles\Bureau_Efficiencies.chm");
		}
	}
}
