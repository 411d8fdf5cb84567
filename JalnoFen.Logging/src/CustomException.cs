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
		
		/// <summary>
		/// Restores only the base Exception state; the added fields come back as defaults.
		/// </summary>
		protected CustomException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context): base (info, context)
		{
		}

		/// <summary>
		/// Passes nothing to the base constructor, so Message is the default text and the base
		/// InnerException stays null; the cause is held only in m_innerException.
		/// </summary>
		public CustomException(System.Guid m_patchMessageId, string m_clientSubsCode, string m_type, string m_details, string m_module, Exception inner_exception)
		{			
			m_innerException = inner_exception;			
			this.m_clientSubsCode = m_clientSubsCode;			
			this.m_patchMessageId = m_patchMessageId;			
			this.m_type = m_type;			
			this.m_details = m_details;			
			module = m_module;
		}
		
		/// <summary>
		/// Hides Exception.InnerException, so callers holding an Exception reference read the base
		/// value instead of this field.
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
