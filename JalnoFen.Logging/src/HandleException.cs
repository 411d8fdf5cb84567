/*
 * Callers log a failure here. The details are wrapped in a CustomException and passed to the "SL"
 * exception policy. Before the first logged exception, the rolling flat file listener's file name
 * is rewritten in the application's config file and a static flag is set. The rewrite is tried
 * again on later calls only while it keeps failing.
 */
using System;
using System.Configuration;

using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using JalnoFen.Common.Utility;
namespace JalnoFen.Logging
{
    public class HandleException
    {
        
        static bool m_isLogFilePathSet;

        //This method will be called when the server/client code catches an exception
        public static void HandleExceptionLog(Guid MessageId, string SubscriptionCode, LoggingType type, string MessageDetails, string Module, Exception innerException)
        {
            //For server/client, this method should be invoked only the first time when the exception happens
            if (!m_isLogFilePathSet)
                SetLogFilePaths();

            //if the exception is CustomException, this method will invoke the CustomExceptionHandler
            CustomException exc = new CustomException(MessageId, SubscriptionCode, type.ToString(), MessageDetails, Module, innerException);

            // True when the policy's post-handling action asks for a rethrow; the wrapper is then
            // thrown, not innerException.
            bool rethrow = ExceptionPolicy.HandleException(exc, "SL");
            if (rethrow)
                throw exc;
        }

        private static void SetLogFilePaths()
        {
            System.Configuration.Configuration currentConfiguration = null;
            LoggingSettings loggingSettings = null;
            RollingFlatFileTraceListenerData rollingFlatFileData = null;
            try
            {
                currentConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                loggingSettings = (LoggingSettings)currentConfiguration.GetSection(LoggingSettings.SectionName);
                rollingFlatFileData = loggingSettings.TraceListeners.Get("Rolling Flat File Trace Listener") as RollingFlatFileTraceListenerData;
                // The path joins the common application data folder, a fixed subfolder, the
                // LogFilePath app setting and today's date as MM-dd-yyyy plus ".xml". With
                // LogFilePath "Logs" it ends in \Logs\<date>.xml. Because it succeeds once per
                // process, later days keep the first day's name.
                rollingFlatFileData.FileName = CommonUtility.CommonAppDataPath() + @"\TechGenie\"+
                    ConfigurationManager.AppSettings["LogFilePath"] + @"\" + 
                    DateTime.Now.Date.ToString("MM-dd-yyyy") + @".xml";
                currentConfiguration.Save();
                // Set only after Save succeeds; any exception is swallowed below and leaves the
                // flag false.
                m_isLogFilePathSet = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                currentConfiguration = null;
                loggingSettings = null;
                rollingFlatFileData = null;
            }
        }
    }
}
