using System;

namespace TalraRel.UnitTest.Attributes
{
	/// <summary>
	/// Selects how UTSecurityPermissionAttribute.GetPermissionFactory changes the deny set.
	/// </summary>
	public enum enmLimitIgnore
	{
		eLimit, // Limit instances 
		eIgnore	// Never limit instances
	}


	/// <summary>
	/// Each value maps to one permission in GetPermissionFactory. The members are numbered by
	/// position, so reordering them changes any stored numeric value.
	/// </summary>
	public enum enmSecPermissionOptions
	{		
		//
		//
		//
		// Security Permission Enumerator
		//
		//
		//

		//
		// Asserts that the caller has permission for an operation, but does not require 
		// the permission to have been granted explicitly. 
		//
		eAssertion,
		
		//
		// Indicates that the Permission can bind several assembly strong names to the same value 
		// as Assembly.Load so that it is more difficult to break applications that use an 
		// assembly with a previous version number.
		//
		eBindingRedirects,

		//
		// Indicates that the caller can control application domains. 
		//
		eControlAppDomain,
		
		//
		// Indicates that the caller can control application domains on which its code executes.
		//
		eControlDomainPolicy,

		//
		// Indicates that the caller can control the evidence supplied for an assembly 
		// when it is loaded.
		//
		eControlEvidence,
		
		//
		// Indicates that the caller can control policy, including security policy.
		//
		eControlPolicy,

		//
		// Indicates that the caller can control the principal object that represents the security 
		// context of a thread, and can affect security policy by specifying an application domain 
		// default principal.
		//
		eControlPrincipal,

		//
		// Indicates that the caller can control threading. 
		//
		eControlThread,

		//
		// Indicates that the caller can run unmanaged code and that the managed caller's permission to 
		// run unmanaged code will not be checked if no other permission demand is made.
		//
		eExecution,

		//
		// Indicates that the assembly can access System.Reflection.Emit.AssemblyBuilder 
		// to generate dynamic assemblies, and can access System.Runtime.InteropServices.DispIdAttribute 
		// and System.Runtime.InteropServices.DispIdAttribute to manage interactions between COM (Component
		// Object Model) and managed code.
		//
		eInfrastructure,
		
		//
		// Indicates that configuration needed for System.Runtime.Remoting.Channels.IChannelSender 
		// and System.Runtime.Remoting.Channels.IChannelReceiver is available to the caller.
		//
		eRemotingConfiguration,
		
		//
		// Indicates that the caller can perform serialization using the SerializationFormatter class.
		//
		eSerializationFormatter,
		
		//
		// Indicates that the caller can skip verification and load an assembly compiled from Microsoft 
		// intermediate language (MSIL) into an application domain with full trust.
		//
		eSkipVerification,
		
		//
		// Indicates that the caller can access unmanaged code.
		//		
		eUnmanagedCode,

		//
		//
		//
		/// According To Microsoft - Summary:
		///		Represents a set of permissions for code that is executed within the context
		///		of an ASP.NET application.
		///		http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfSystemWebAspNetHostingPermissionClassTopic.asp
		//
		eAspNetHosting,

		//
		// Represents a set of permissions for SQL Client databases
		//
		eDBSQLData,


		// Represents a set of permissions for Oracle databases
		//
		eDBOracleData,

		// Represents a set of permissions for ODBC Client databases
		//
		eDBODBCData,


		// Represents a set of permissions for OLEDB databases
		//
		eDBOLEDBData,
		

		//
		// Controls the ability to access the Active Directory service 
		// through the System.DirectoryServices.DirectoryEntry class.
		//
		eDirectoryServices,
		
		//
		//  Controls the ability to access DNS servers on the network.
		//
		eDns,
		
		// 
		// Controls read and write access to environment variables
		//
		eEnvironment,
		
		// 
		// Controls write access to the event log.
		//
		eEventLog,
		
		//
		// Controls the ability to display System.Windows.Forms.FileDialog boxes.
		//
		eFileDialog,
		
		//
		// Controls the permission to read and write to a file or directory. This class cannot 
		// be inherited.
		//
		eFileIO,

		//
		// Controls the permissions for accessing private virtual file systems, known as isolated
		// storage, inside the file system.
		//
		eIsolatedStorageFile,
		
		//
		//
		// Controls the ability to access Message Queuing.
		//
		//
		eMessageQueue,

		//
		// Controls the ability to print documents.
		//
		ePrinting,

		//
		// Controls the ability to access performance monitoring counters
		//
		ePerformanceCounter,
		
		//
		// Controls the creation of new objects using the System.Reflection.Emit namespace.
		//
		eReflection,
		
		//
		// Controls the use of reflection to access members of a type. 
		//
		eReflectionMemberAccess,

		//
		// Controls access to metadata using the System.Reflection APIs.
		//
		eReflectionTypeInfo,

		//
		// Asserts that managed code might create and use executable 
		// code on the fly.
		//
		eReflectionEmit,
		
		//
		// Controls the ability to access registry variables.
		//
		eRegistry,
		
		//
		// Controls the ability to access services installed on the system.
		//
		eServiceController,
		
		//
		// Controls the permission to use the user interface.
		//
		eUI,
				
		//
		// Controls the right to make Web requests using classes descended from 
		// System.Net.WebRequest or to accept requests using classes derived from 
	    // System.Net.HttpListener.
		//
		eWeb,
	}
}
