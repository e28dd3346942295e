/*
 * Supplies a shared ILogger through Logger.Instance, which builds a Logger set to Diagnostics
 * verbosity on first read unless another ILogger was assigned before then. Callers work against
 * the ILogger contract, so any implementation can be put in place through the setter.
 */
using MvvmCross.Platform.Platform;
using System;
using MvvmCross.Platform;

namespace ZenleLin.Core.Utils
{
	public class Logger : ILogger
	{
		private static ILogger _logger;

		public Logger ()
		{
		    
		}

		public static ILogger Instance
		{
			get
			{
				if (_logger == null)
				{
					_logger = new Logger();
					_logger.Verbosity = VerbositySettings.Diagnostics;
				}
				return _logger;
			}
			// Assigning replaces the logger returned by every later read, and assigning null makes
			// the next read create a new Logger.
			set { _logger = value; }
		}

		public Logger.VerbositySettings Verbosity { get; set; }

		public void LogError (Exception ex)
		{
		}

		public void LogError (string message, Exception ex)
		{
		}

		public void LogError (string message)
		{
		}

		public void LogWarning (string message, params object[] args)
		{
		}

		public void LogMessage (string message, params object[] args)
		{
		}

		public void LogDiagnostics (string message, params object[] args)
		{
		}

		/// <summary>
		/// Values run from the most detailed level (0) to the least detailed (3).
		/// </summary>
		public enum VerbositySettings
		{
			Diagnostics = 0,
			Network = 1,
			Messages = 2,
			Warnings = 3
		}
	}

	public interface ILogger
	{
		Logger.VerbositySettings Verbosity { get; set; }

		void LogError (Exception ex);

		void LogError (string message, Exception ex);

		void LogError (string message);

		void LogWarning (string message, params object[] args);

		void LogMessage (string message, params object[] args);

		void LogDiagnostics (string message, params object[] args);
	}
}
