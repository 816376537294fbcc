/*
 * Holds the outcome of one method invocation: a success flag, the permission it ran under, the
 * returned object and any exception, plus a key built from the assembly, type and method names.
 * All values are fixed at construction and exposed read-only.
 */
using System;
using System.Security;
using System.Data;
namespace TalraRel.UnitTest.Types.Execution
{
	[Serializable]
	public class UTExecutionResult
	{
		private bool _succeed;
		private IPermission _prm;
		private Object _resultObject;
		private String _key;
		private Exception _exception;
		public UTExecutionResult(
			bool succeed,
			IPermission prm,
			Object resultObject,
			String assemblyName,
			String typeName,
			String methodName,
			Exception exception
			)
		{
			_succeed=succeed;
			_prm=prm;
			_resultObject=resultObject;
			// Joins the three names with tildes, so assembly "A", type "T" and method "M" give the
			// key "A~T~M".
			_key=String.Format(@"{0}~{1}~{2}",assemblyName,typeName,methodName);
			_exception=exception;
		}
		public bool Succeed
		{
			get
			{
				return _succeed;
			}
		}
		public IPermission PermissionContext
		{
			get
			{
				return _prm;
			}
		}
		public Object ResultObject
		{
			get
			{
				return _resultObject;
			}
		}
		public DataSet ResultAsDataSet
		{
			get
			{
				// A null result yields null, and a DataSet result is returned as is.
				if( _resultObject==null || _resultObject is DataSet)
					return _resultObject as DataSet;
				else
				{
					// Any other result is wrapped in a new DataSet on every get: one table, one
					// Object column named after the runtime type's short name, one row. For
					// example, 5 gives a column named "Int32".
					DataSet dsRetVal=new DataSet(@"Result Wrapper");
					String resultObType=_resultObject.GetType().Name;
					DataTable dtResult=dsRetVal.Tables.Add("Custom DataSet ");
					dtResult.Columns.Add(resultObType,typeof(Object));
					dtResult.Rows.Add(new object[]{_resultObject});
					return dsRetVal;
				}
			}
		}
		public String Key
		{
			get
			{
				return _key;
			}
		}
		public Exception Exception
		{
			get
			{
				return _exception;
			}
		}
	}
}
