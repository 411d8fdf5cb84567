/*
 * Logs an exception through the Enterprise Library logging pipeline when an exception-handling
 * policy using this handler runs. A CustomException supplies its inner exception's message and
 * stack trace, plus its own fields as extended properties, and its type string picks the
 * categories. Any other exception is logged under "File" with its own message and blank fields.
 * Failures while logging are swallowed, and the exception passed in is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;

using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

using JalnoFen.Common.Utility;

namespace JalnoFen.Logging
{
    [ConfigurationElementType(typeof(CustomHandlerData))]
    class CustomExceptionHandler : IExceptionHandler
    {
        /// <summary>
        /// CustomHandlerData builds custom handlers through a constructor taking the configured
        /// attributes; they are not used here.
        /// </summary>
        public CustomExceptionHandler(NameValueCollection ignore) { }

        public Exception HandleException(Exception exception, Guid correlationID)
        {
            Dictionary<string, object> extendedInfo = null;

            LogEntry logEntry = null;
            try
            {
                extendedInfo = new Dictionary<string, object>();
                logEntry = new LogEntry();

                // The type must match exactly, so a subclass of CustomException takes the generic
                // branch. A null exception throws here, the general catch swallows it, and null is
                // returned.
                if (exception.GetType().Equals(typeof(CustomException)))
                {
                    CustomException userExc = (CustomException)exception;

                    logEntry.Severity = TraceEventType.Error;

                    if (userExc.InnerException != null)
                        logEntry.Message = userExc.InnerException.Message;
                    else
                        logEntry.Message = "";

                    // Only a type string of exactly "Error" adds the "ExceptionHandling" category;
                    // configuration decides which listeners each category reaches.
                    if (userExc.Type == "Error")
                    {
                        logEntry.Categories.Add("ExceptionHandling");
                        logEntry.Categories.Add("File");
                    }
                    else
                    {
                        logEntry.Categories.Add("File");
                    }

                    logEntry.ExtendedProperties = extendedInfo;

                    logEntry.ExtendedProperties.Add("ClientSubsCode", userExc.ClientSubsCode);
                    logEntry.ExtendedProperties.Add("LogID", userExc.LogID);
                    logEntry.ExtendedProperties.Add("Type", userExc.Type);
                    logEntry.ExtendedProperties.Add("Details", userExc.Details);
                    logEntry.ExtendedProperties.Add("Module", userExc.Module);
                    if (userExc.InnerException != null)
                        logEntry.ExtendedProperties.Add("StackTrace", userExc.InnerException.StackTrace);
                    else
                        logEntry.ExtendedProperties.Add("StackTrace", "");
                    Logger.Write(logEntry);
                }
                else
                {
                    logEntry.Severity = TraceEventType.Error;

                    logEntry.Message = exception.Message;

                    logEntry.Categories.Add("File");

                    logEntry.ExtendedProperties = extendedInfo;
                    logEntry.ExtendedProperties.Add("ClientSubsCode", "");
                    // XmlLogFormatter reads "LogID", which is absent here, so these entries get an
                    // empty LogID element.
                    logEntry.ExtendedProperties.Add("PatchMessageId", Guid.Empty);
                    logEntry.ExtendedProperties.Add("Type", "");
                    logEntry.ExtendedProperties.Add("Details", "");
                    // StackTrace is null for an exception that was never thrown; the formatter
                    // then writes an empty CDATA section.
                    logEntry.ExtendedProperties.Add("StackTrace", exception.StackTrace);
                    logEntry.ExtendedProperties.Add("Module", "");
                    Logger.Write(logEntry);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                //Added this catch block to skip reporting treadabort exception in HandleExceptionLog
            }
            catch (Exception)
            {
                // catch all exception; but logging should not fail execution of the main process
            }
            finally
            {
                extendedInfo = null;
                logEntry = null;
            }

            // Enterprise Library receives this value as the exception for the policy's
            // post-handling action, so callers see the original object.
            return exception;
        }
    }
}
