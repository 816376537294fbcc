/*
 * Builds a serializable report of one test method run from the method's reflection data, the run's
 * success, duration and exception, the request info and an optional denied permission. Titles come
 * from behavior attributes on the assembly, on the type the method was reflected from and on the
 * method itself. The constructor derives all values and the class exposes them only as read-only
 * properties.
 */
using System;
using System.Security;
using System.Reflection;
using System.Diagnostics;
using System.Collections;
using TalraRel.UnitTest.Attributes;
namespace TalraRel.UnitTest.Types.Execution
{
	[Serializable]
	public class UTExecutionResultEvaluation
	{
		private bool _succeed;
		private EnmExpectedResult _expectedResult;
		private Guid _executionGuid;
		/// <summary>
		/// The exception fields stay empty strings unless an exception is passed in.
		/// </summary>
		private String _exceptionType=String.Empty;
		private String _exceptionMessage=String.Empty;
		private String _exceptionStackTrace=String.Empty;
		private String _expectedExeptionType;
		private double _executionDuration;
		private DateTime _dateOfExecution;
		private String _methodName;
		private String _typeName;
		private String _assemblyName;
		private String _methodDesc;
		private String _typeDesc;
		private String _assemblyDesc;
		private String _assemblyVersion;

		/// <summary>
		/// Remains empty when no denied permission is given; otherwise it holds the permission's
		/// short type name.
		/// </summary>
		private String _denyPermissionType=String.Empty;
		private ICollection _perfInfoCollection;
		private String _comment;
		public UTExecutionResultEvaluation(
			bool succeed,
			double executionDuration,
			MethodInfo mtdInfo,
			Exception excOccur,
			IUTExecutionRequestInfo info,
			IPermission denyPrm
			)
		{
			_succeed=succeed;
			_executionDuration=executionDuration;
			_methodName=mtdInfo.Name;
			// Type and assembly names come from ReflectedType, the type the MethodInfo was
			// obtained through.
			_typeName=mtdInfo.ReflectedType.Name;
			_assemblyName=mtdInfo.ReflectedType.Assembly.GetName().Name;
			_assemblyVersion=mtdInfo.ReflectedType.Assembly.GetName().Version.ToString();
			// Each of the three behavior attributes is read at index 0, so a missing attribute
			// throws IndexOutOfRangeException during construction.
			Object[] attributes=mtdInfo.ReflectedType.Assembly.GetCustomAttributes(typeof(UTAssemblyBehaviorAttribute),true);
			_assemblyDesc=((UTAssemblyBehaviorAttribute)attributes[0]).Title;
			attributes=mtdInfo.ReflectedType.GetCustomAttributes(typeof(UTTypeBehaviorAttribute),true);
			_typeDesc=((UTTypeBehaviorAttribute)attributes[0]).Title;
			attributes=mtdInfo.GetCustomAttributes(typeof(UTMethodBehaviorAttribute),true);
			UTMethodBehaviorAttribute mtdBehaviourAtt=(UTMethodBehaviorAttribute)attributes[0];
			_expectedResult=mtdBehaviourAtt.ExpectedResult;
			_methodDesc=mtdBehaviourAtt.Title;
			_expectedResult=mtdBehaviourAtt.ExpectedResult;
			// ExpectedException must be non-null here, or reading FullName throws
			// NullReferenceException.
			_expectedExeptionType=mtdBehaviourAtt.ExpectedException.FullName;
			// An exception that occurred is captured as its full type name, message and stack
			// trace, and the expected exception type is cleared.
			if(excOccur!=null)
			{
				_exceptionType=excOccur.GetType().FullName;
				_exceptionMessage=excOccur.Message;
				_exceptionStackTrace=excOccur.StackTrace;
				_expectedExeptionType=String.Empty;
			}
			// This check runs last and overrides the step above, giving three outcomes. With an
			// expected System.ArgumentException: ExceptionAndFailure gives "ArgumentException";
			// any other expected result gives "System.ArgumentException" when no exception
			// occurred and an empty string when one did.
			if(_expectedResult==EnmExpectedResult.ExceptionAndFailure)
				_expectedExeptionType=mtdBehaviourAtt.ExpectedException.Name;
			// The run identifier, invocation date, performance info and comment are taken from the
			// request info rather than from the method.
			_executionGuid=info.Identifier;
			_dateOfExecution=info.DateOfInvocation;
			_perfInfoCollection=info.PerfInfoCollection;
			_comment=info.Comment;
			if(denyPrm!=null)
				_denyPermissionType=denyPrm.GetType().Name;
		}
		public bool Succeed
		{
			get
			{
				return _succeed;
			}
		}
		public EnmExpectedResult ExpectedResult
		{
			get
			{
				return _expectedResult;
			}
		}
		public Guid ExecutionGuid
		{
			get
			{
				return _executionGuid;
			}
		}
		public String ExceptionType
		{
			get
			{
				return _exceptionType;
			}
		}
		public String ExceptionMessage
		{
			get
			{
				return _exceptionMessage;
			}
		}
		public String ExceptionStackTrace
		{
			get
			{
				return _exceptionStackTrace;
			}
		}
		/// <summary>
		/// Holds the short name, the full name or an empty string, according to the rules in the
		/// constructor.
		/// </summary>
		public String ExpectedExeptionType
		{
			get
			{
				return _expectedExeptionType;
			}
		}
		public double ExecutionDuration
		{
			get
			{
				return _executionDuration;
			}
		}
		public DateTime DateOfExecution
		{
			get
			{
				return _dateOfExecution;
			}
		}
		public String MethodName
		{
			get
			{
				return _methodName;
			}
		}
		public String TypeName
		{
			get
			{
				return _typeName;
			}
		}
		public String AssemblyName
		{
			get
			{
				return _assemblyName;
			}
		}
		public String MethodDesc
		{
			get
			{
				return _methodDesc;
			}
		}
		public String TypeDesc
		{
			get
			{
				return _typeDesc;
			}
		}
		public String AssemblyDesc
		{
			get
			{
				return _assemblyDesc;
			}
		}
		public String AssemblyVersion
		{
			get
			{
				return _assemblyVersion;
			}
		}
		public String DenyPermissionType
		{
			get
			{
				return _denyPermissionType;
			}
		}
		/// <summary>
		/// Returns the collection that was assigned from the request info at construction.
		/// </summary>
		public ICollection PerfInfoCollection
		{
			get
			{
				return _perfInfoCollection;
			}
		}
		public String Comment
		{
			get
			{
				return _comment;
			}
		}
	}
}
