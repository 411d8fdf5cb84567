// Stand-in for Enterprise Library exception handling (not served by NuGet here): a policy runs its
// handler and says whether the caller should rethrow.
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public interface IExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }

    public static class ExceptionPolicy
    {
        /// <summary>
        /// Runs the policy's handler; true when the policy's postHandlingAction is NotifyRethrow.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            ExceptionHandlingSettings settings = ProgramConfiguration.Section<ExceptionHandlingSettings>(ExceptionHandlingSettings.SectionName);
            ExceptionPolicyData policy = settings.ExceptionPolicies.Get(policyName);
            if (policy == null)
                throw new ConfigurationErrorsException("No exception policy named " + policyName);
            // Runs the single handler the policy names and drops the exception it returns. In
            // Enterprise Library a policy matches the exception's type and chains that type's
            // handlers, and ThrowNewException throws the returned exception.
            IExceptionHandler handler = settings.ExceptionHandlers.Get(policy.Handler).Create<IExceptionHandler>();
            handler.HandleException(exceptionToHandle, Guid.NewGuid());
            return policy.PostHandlingAction == "NotifyRethrow";
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    public class ExceptionHandlingSettings : ConfigurationSection
    {
        public const string SectionName = "exceptionHandling";

        [ConfigurationProperty("exceptionHandlers")]
        public NamedElementCollection<CustomHandlerData> ExceptionHandlers
        {
            get { return (NamedElementCollection<CustomHandlerData>)this["exceptionHandlers"]; }
        }

        [ConfigurationProperty("exceptionPolicies")]
        public NamedElementCollection<ExceptionPolicyData> ExceptionPolicies
        {
            get { return (NamedElementCollection<ExceptionPolicyData>)this["exceptionPolicies"]; }
        }
    }

    public class CustomHandlerData : CustomProviderData
    {
    }

    /// <summary>
    /// A policy: the handler it runs, and None or NotifyRethrow after it.
    /// </summary>
    public class ExceptionPolicyData : NamedConfigurationElement
    {
        [ConfigurationProperty("handler", IsRequired = true)]
        public string Handler
        {
            get { return (string)this["handler"]; }
            set { this["handler"] = value; }
        }

        [ConfigurationProperty("postHandlingAction", DefaultValue = "None")]
        public string PostHandlingAction
        {
            get { return (string)this["postHandlingAction"]; }
            set { this["postHandlingAction"] = value; }
        }
    }
}
