/*
 * Changes NLog rule levels at runtime for a named log target. The enum target is mapped to a
 * target name from AppConstants. The requested level is clamped to a configured maximum, then
 * converted to an NLog level. Every rule that writes to that target then logs from the new level
 * up to Fatal. NLog applies the edited rules after ActivateLogSettingsChanges reconfigures the
 * existing loggers, which SetLogLevel can do at once.
 */
using NLog;
using System;
using System.Linq;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.CIITerminal.Controller
{
    public static class AppLogger
    {
        //---- Public methods ----
        public static void SetLogLevel(LogTargetType logtarget, LogLevelType newLevel, bool activateImmediatly)
        {
            try
            {
                bool hadFoundTargetFile = false;
                string targetname = GetLogTargetName(logtarget);

                // Clamping runs before conversion. A requested level that compares greater than
                // _maxLogLevel is replaced by it, and the result must be Info, Debug or Trace, or
                // conversion throws.
                LogLevel newLogLevel = ConvertToNlogLevel(CheckForMaxLogLevel(newLevel));
                // Fatal is the upper bound, so each matching rule logs every level from
                // newLogLevel up.
                LogLevel maxNlogLevel = LogLevel.Fatal;

                foreach (var rule in LogManager.Configuration.LoggingRules)
                {
                    // Iterate over all targets, LoggingRule is used for every single target
                    if (rule.Targets?.FirstOrDefault(x => x.Name.Equals(targetname)) == null) continue;

                    rule.SetLoggingLevels(newLogLevel, maxNlogLevel);
                    hadFoundTargetFile = true;
                }

                // An unknown target name is an error, not a silent no-op. The catch below wraps
                // this exception too.
                if (!hadFoundTargetFile)
                {
                    throw new ApplicationException("Log file target not found in Nlog.config file: " + targetname);
                }

                // With false, the rules are edited but loggers keep their old behaviour until
                // ActivateLogSettingsChanges is called.
                if (activateImmediatly)
                {
                    ActivateLogSettingsChanges();
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the ones thrown above, comes out as one
                // ApplicationException that holds the original as its inner exception.
                throw new ApplicationException("Could not set log level for '" + logtarget.ToString() + "', excpetion occured: " + ex.Message, ex);
            }
        }

        public static void SetMaximumLevel(LogLevelType maxLevel)
        {
            // This affects only later SetLogLevel calls. Rules already set are not reclamped.
            _maxLogLevel = maxLevel;
        }

        public static void ActivateLogSettingsChanges()
        {
            LogManager.ReconfigExistingLoggers();
        }

        //---- Private methods ----
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Trace is the default cap, used until SetMaximumLevel is called.
        /// </summary>
        private static LogLevelType _maxLogLevel = LogLevelType.Trace;

        private static string GetLogTargetName(LogTargetType logtarget)
        {
            switch (logtarget)
            {
                case LogTargetType.Application:
                    return AppConstants.LOG_TARGET_APPLICATION;

                case LogTargetType.TextLogFile:
                    return AppConstants.LOG_TARGET_TEXTFILE;

                default:
                    throw new ApplicationException(string.Format("Log target not implemented: {0}", logtarget));
            }
        }

        private static LogLevel ConvertToNlogLevel(LogLevelType level)
        {
            switch (level)
            {
                case LogLevelType.Info:
                    return LogLevel.Info;

                case LogLevelType.Debug:
                    return LogLevel.Debug;

                case LogLevelType.Trace:
                    return LogLevel.Trace;

                default:
                    // Any other LogLevelType value, including one reached by clamping, throws.
                    throw new ApplicationException(string.Format("Log level not implemented: {0}", level));
            }
        }

        private static LogLevelType CheckForMaxLogLevel(LogLevelType logLevelToCheck)
        {
            if (logLevelToCheck > _maxLogLevel)
                return _maxLogLevel;

            return logLevelToCheck;
        }
    }
}
