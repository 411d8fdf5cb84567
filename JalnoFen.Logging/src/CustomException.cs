/*
 * Attaches logging context to an exception: a Guid, a client subs code, a type, details and a
 * module name, set through the six-argument constructor or the properties. The first four
 * constructors only forward to ApplicationException, so these fields stay null, or Guid.Empty for
 * the Guid.
 */
using System;

namespace JalnoFen.Logging
{
	[Serializable]
	class CustomException : ApplicationException
	{
		private Exception m_innerException;				
		private string m_clientSubsCode;				
		private string m_type;				
		private string m_details;				
		private System.Guid m_patchMessageId;				
		private string module;
		
		public CustomException()
		{
		}

		public CustomException (string message): base (message)
		{
		}

		public CustomException (string message, Exception exception): base (message, exception)
		{
		}
		
		protected CustomException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context): base (info, context)
		{
		}

		/// <summary>
		/// Calls the parameterless base constructor, so Message keeps the base default and the base
		/// inner exception stays null; innerException is held only in m_innerException.
		/// </summary>
		public CustomException(System.Guid patchMessageId, string clientSubsCode, string type, string details, string module, Exception innerException)
		{			
			m_innerException = innerException;			
			m_clientSubsCode = clientSubsCode;			
			m_patchMessageId = patchMessageId;			
			m_type = type;			
			m_details = details;			
			this.module = module;
		}
		
		/// <summary>
		/// Without override this hides the base InnerException, so m_innerException is seen only
		/// through a CustomException-typed reference.
		/// </summary>
		public Exception InnerException
		{			
			get
			{				
				return m_innerException;			
			}			
			set
			{				
				m_innerException = value;			
			}		
		}

		public string ClientSubsCode
		{			
			get
			{				
				return m_clientSubsCode;			
			}			
			set
			{				
				m_clientSubsCode = value;			
			}		
		}

		public string Type
		{			
			get
			{				
				return m_type;			
			}			
			set
			{				
				m_type = value;			
			}		
		}

		public string Details
		{			
			get
			{				
				return m_details;			
			}			
			set
			{				
				m_details = value;			
			}		
		}

		/// <summary>
		/// Reads and writes the Guid passed as patchMessageId.
		/// </summary>
		public Guid LogID
		{			
			get
			{				
				return m_patchMessageId;			
			}			
			set
			{				
				m_patchMessageId = value;			
			}		
		}

		public string Module
		{			
			get
			{				
				return module;			
			}			
			set
			{				
				module = value;			
			}		
		}
	}
}
