/*
 * Keeps an operator's chosen export destination and format in an XML file under the application
 * path, one file per operator. Only the options constructor sets the file path that Load and Save
 * use.
 */
using System;
using System.IO;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.Utilities
{
	public class ExportPreferences
	{
		private ExportDestinations _destination;
		private string _xlmFilePath;
		private ExportFormats _format;

		public ExportDestinations Destination
		{
			get => _destination;

			set => _destination = value;
		}

		public ExportFormats Format
		{
			get => _format;

			set => _format = value;
		}

		public ExportPreferences()
		{
			_destination = ExportDestinations.Disk;
			_format = ExportFormats.PDF;
		}

		public ExportPreferences(ReportOptions options)
		{
			// The operator ID is zero-padded to four digits, so ID 7 gives
			// ReportExportPreference0007.xml. Destination and format keep their enum zero values
			// until Load runs.
			_xlmFilePath = options.ApplicationPath + @"//ReportExportPreference" + options.OperatorID.ToString("0000") + ".xml";
		}

		public void Load()
		{
			// Defaults are set first so that a missing or unreadable file still leaves Disk and
			// PDF in place.
			_destination = ExportDestinations.Disk;
			_format = ExportFormats.PDF;

			if (File.Exists(_xlmFilePath))
			{
				try
				{
					var savedPreferences = Tools.ReadFromXmlFile<ExportPreferences>(_xlmFilePath);
					_destination = savedPreferences.Destination;
					_format = savedPreferences.Format;
				}
				catch (Exception e)
				{
					Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
					try
					{
						// A file that cannot be read is deleted so later loads fall back to the
						// defaults; a failed delete is ignored.
						File.Delete(_xlmFilePath);
					}
					catch (Exception) { }
				}
			}
		}

		public void Save()
		{
			try
			{
				// Errors are logged, not thrown, so the caller cannot tell that a write failed.
				Tools.WriteToXmlFile(_xlmFilePath, this);
			}
			catch (Exception e)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
			}
		}
	}
}
