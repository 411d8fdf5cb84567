/*
 * Checks that HandleExceptionLog appends an XML entry to a dated file in the folder that the
 * LogFilePath setting names under the common app data TechGenie folder, with the message and stack
 * trace in CDATA. It also checks that a plain exception run through policy SL is logged with an
 * empty LogID and ClientSubsCode. The TechGenie folder is removed afterwards only if the test
 * created it.
 */
using System;
using System.Configuration;
using System.IO;
using JalnoFen.Common.Utility;
using JalnoFen.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Xunit;

namespace JalnoFen.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void HandleExceptionLogAppendsTheErrorToTheFileSetLogFilePathsNamed()
        {
            string folder = CommonUtility.CommonAppDataPath() + @"\TechGenie";
            bool folderWasThere = Directory.Exists(folder);
            Exception error;
            // Thrown and caught so the exception carries a stack trace naming this test; the
            // message holds <, > and &, which CDATA must keep as written.
            try { throw new InvalidOperationException("disk <full> & more"); }
            catch (Exception ex) { error = ex; }
            Guid id = Guid.NewGuid();
            try
            {
                HandleException.HandleExceptionLog(id, "C051", LoggingType.Error, "Method Scan", "Registry Cleaner", error);

                string file = folder + @"\" + ConfigurationManager.AppSettings["LogFilePath"] + @"\" + DateTime.Now.Date.ToString("MM-dd-yyyy") + ".xml";
                string log = File.ReadAllText(file);
                Assert.StartsWith("<MessageLOG><TimeStamp>", log);
                Assert.Contains("<Error><![CDATA[disk <full> & more]]></Error><LogID>" + id + "</LogID><ClientSubsCode>C051</ClientSubsCode>" +
                    "<Type>Error</Type><Details>Method Scan</Details><Module>Registry Cleaner</Module><StackTrace><![CDATA[", log);
                Assert.Contains("HandleExceptionLogAppendsTheErrorToTheFileSetLogFilePathsNamed", log);

                // A plain exception takes the handler's generic branch, whose entry has no LogID.
                ExceptionPolicy.HandleException(new ArgumentException("plain"), "SL");
                Assert.Contains("<Error><![CDATA[plain]]></Error><LogID /><ClientSubsCode />", File.ReadAllText(file));
            }
            finally
            {
                if (!folderWasThere && Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
