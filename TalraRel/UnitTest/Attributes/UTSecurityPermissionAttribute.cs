#region Using Directives

using System;
using System.Security;
using System.Security.Permissions;

#endregion

namespace TalraRel.UnitTest.Attributes
{
	/// <summary>
	/// The attribute to mark classes/methods to define their permissions    
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class |
						AttributeTargets.Method, AllowMultiple = true)]			
	public class UTSecurityPermissionAttribute : Attribute
	{		
		#region	Private Data Members

		/// <summary>
		/// Set only in the constructor and read through PermissionOption, so the permission kind of
		/// an attribute instance never changes after construction.
		/// </summary>
		private enmSecPermissionOptions _permissionOption;
		
		#endregion

		#region Constructor

		/// <summary>
		/// Constructs a new <see cref="UTSecurityPermissionAttribute"/>.
		/// </summary>
		/// <param name="PermissionOption">	[IN] The permission to mark </param>
		public UTSecurityPermissionAttribute(enmSecPermissionOptions PermissionOption)
		{
			_permissionOption = PermissionOption;
		}

		#endregion

		#region Property and field 

		/// <summary>
		/// eLimit (the default) adds this permission to the deny set; eIgnore takes any permission
		/// of the same type back out of it.
		/// </summary>
		public enmLimitIgnore Behavior = enmLimitIgnore.eLimit;

		/// <summary>
		/// The comment on why this permission is need it
		/// </summary>
		public string Comment = System.String.Empty;

		/// <summary>
		/// Returns a string that identifies the permision typen
		/// </summary>
		public enmSecPermissionOptions PermissionOption
		{
			get { return _permissionOption; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns a settings of permissions to add to deny list according to
		/// the current permission object behavior
		/// </summary>
		/// <param name="denyPrmSet">[IN-OUT] The list of permissions to deny</param>
		/// <remarks>
		/// The permissions are deined according to the limit or ignore state 
		/// this primitive permission object is marked as a limitation attribute
		/// or an ignote attribute. A limit action add the current permission 
		/// object to the deny list. A ignore action cancel the current permission
		/// object to the deny list
		/// </remarks>
		public void GetPermissionFactory(ref PermissionSet denyPrmSet)
		{	
			//
			// Create a table which each member type permission according to
			// this permission object type instance
			//
			PermissionSet prmSet = new PermissionSet(PermissionState.None);
			// The return value of AddPermission is kept here but never read; only prmSet is used
			// afterwards.
			IPermission prm = null;

			// A value with no case leaves prmSet empty, so a limit adds nothing and an ignore
			// removes nothing.
			switch (PermissionOption)
			{
					/////////////////////////////////////////////////////
					//
					// Code and operation access permissions
					//
					/////////////////////////////////////////////////////
				case enmSecPermissionOptions.eDBSQLData:
					prm = prmSet.AddPermission(new System.Data.SqlClient.SqlClientPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eDBODBCData:
					prm = prmSet.AddPermission(new System.Data.Odbc.OdbcPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eDBOLEDBData:
					prm = prmSet.AddPermission(new System.Data.OleDb.OleDbPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eDBOracleData:
					prm = prmSet.AddPermission(new System.Data.OracleClient.OraclePermission(PermissionState.Unrestricted));
					break;
				// eReflection denies type information, member access and emit together, so a later
				// eIgnore of just one of these flags still removes the whole ReflectionPermission
				// type.
				case enmSecPermissionOptions.eReflection:
					prm = prmSet.AddPermission(new ReflectionPermission(ReflectionPermissionFlag.TypeInformation |
						ReflectionPermissionFlag.MemberAccess|ReflectionPermissionFlag.ReflectionEmit));
					break;
				case enmSecPermissionOptions.eReflectionEmit:
					prm = prmSet.AddPermission(new ReflectionPermission(ReflectionPermissionFlag.ReflectionEmit));
					break;
				case enmSecPermissionOptions.eReflectionMemberAccess:
					prm = prmSet.AddPermission(new ReflectionPermission(ReflectionPermissionFlag.MemberAccess));
					break;
				case enmSecPermissionOptions.eReflectionTypeInfo:
					prm = prmSet.AddPermission(new ReflectionPermission(ReflectionPermissionFlag.TypeInformation));
					break;
				case enmSecPermissionOptions.eAssertion:
					// All the SecurityPermission cases share one permission type, so an eIgnore
					// for any of them removes every SecurityPermission flag that is already in the
					// deny set, not only its own flag.
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.Assertion));
					break;
				case enmSecPermissionOptions.eBindingRedirects:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.BindingRedirects));
					break;
				case enmSecPermissionOptions.eControlAppDomain:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.ControlAppDomain));
					break;
				case enmSecPermissionOptions.eControlDomainPolicy:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.ControlDomainPolicy));
					break;
				case enmSecPermissionOptions.eControlEvidence:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.ControlEvidence));
					break;
				case enmSecPermissionOptions.eControlPolicy:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.ControlPolicy));
					break;
				case enmSecPermissionOptions.eControlPrincipal:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.ControlPrincipal));
					break;
				case enmSecPermissionOptions.eControlThread:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.ControlThread));
					break;
				case enmSecPermissionOptions.eExecution:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.Execution));
					break;
				case enmSecPermissionOptions.eInfrastructure:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.Infrastructure));
					break;
				case enmSecPermissionOptions.eRemotingConfiguration:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.RemotingConfiguration));
					break;
				case enmSecPermissionOptions.eSerializationFormatter:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.SerializationFormatter));
					break;
				case enmSecPermissionOptions.eSkipVerification:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.SkipVerification));
					break;
				case enmSecPermissionOptions.eUnmanagedCode:
					prm = prmSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
					break;
				/////////////////////////////////////////////////
				//
				//
				// Specific permission set in .Net
				//
				//
				////////////////////////////////////////////////
				case enmSecPermissionOptions.eAspNetHosting:
					prm = prmSet.AddPermission(new System.Web.AspNetHostingPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eDirectoryServices:
					prm = prmSet.AddPermission(new System.DirectoryServices.DirectoryServicesPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eDns:
					prm = prmSet.AddPermission(new System.Net.DnsPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eEventLog:
					prm = prmSet.AddPermission(new System.Diagnostics.EventLogPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eEnvironment:
					prm = prmSet.AddPermission(new EnvironmentPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eFileDialog:
					prm = prmSet.AddPermission(new FileDialogPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eFileIO:
					prm = prmSet.AddPermission(new FileIOPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eIsolatedStorageFile:
					prm = prmSet.AddPermission(new IsolatedStorageFilePermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eMessageQueue:
					prm = prmSet.AddPermission(new System.Messaging.MessageQueuePermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.ePerformanceCounter:
					prm = prmSet.AddPermission(new System.Diagnostics.PerformanceCounterPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.ePrinting:
					prm = prmSet.AddPermission(new System.Drawing.Printing.PrintingPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eRegistry:
					prm = prmSet.AddPermission(new RegistryPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eServiceController:
					prm = prmSet.AddPermission(new System.ServiceProcess.ServiceControllerPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eUI:
					prm = prmSet.AddPermission(new UIPermission(PermissionState.Unrestricted));
					break;
				case enmSecPermissionOptions.eWeb:
					prm = prmSet.AddPermission(new System.Net.WebPermission(PermissionState.Unrestricted));
					break;
			}
			//
			// Utilize the deny (ignore) or permit(limit) table to 
			//
			lock (denyPrmSet)
			{
				//
				// Case that this permission object is a limit permission attribute then
				// join the current permission object includes in the PermisionSet object
				// with the current permission set 
				//
				if (this.Behavior == enmLimitIgnore.eLimit)
				{
					// Union returns a new set, so the caller's reference is replaced through ref.
					// The lock was taken on the old instance, so other threads locking the new one
					// are not excluded by this lock.
					denyPrmSet = (PermissionSet)denyPrmSet.Union(prmSet);
				}
				else
				{
					//
					//  Otherwise remove the permission that the current object 
					//  represent to the permission set
					//
					foreach(IPermission itPrmSet in prmSet)
					{
						// RemovePermission works by type, so all flags of that permission class
						// are dropped from the deny set at once.
						denyPrmSet.RemovePermission(itPrmSet.GetType());
					}
				}
			}
		}

		#endregion
	}
}
