using System;
using System.Collections;

namespace BrileTor.ApplicationFramework.CodeTimer
{
	public class FunctionData
	{
		public DateTime dtStarted;
		public TimeSpan tsCumulated;
		public bool bStarted;
		public string sFunction;
		public int nTimesCalled;
	}

    /// <summary>Class CodeTime, used to time functions by stardard Start/End functions.
	/// Manages when functions have started and ended, calculates the time taken, and stores the 
	/// results.  This class uses a class called ClassTimerHashTable, which wraps a system hashtable.</summary>
	public class CodeTime
	{
		public static DateTime dtStarted = DateTime.Now;
		/// <summary>
		/// Static, so every caller in the process shares one function table.
		/// </summary>
		public static ClassTimerHashTable htFunctions = new ClassTimerHashTable();
		private static bool bStarted = false;

		public CodeTime()
		{
		}

		/// <summary>Generates a popup dialog with the results of our logging, that dialog
		/// is kept open until closed by the user.</summary>
		public static void Report()
		{
			Report reportDlg = new Report();
			reportDlg.ShowDialog();
		}

		/// <summary>Start the logger running for this particular function, and insert its name
		/// into the class hashtable if the key doesn't already exist.</summary>
		/// <param name="sFunctionName">The descriptive name of the function being logging.</param>
		public static void Start(string sFunctionName)
		{
			DateTime dtNow = DateTime.Now;

			bStarted = true;

			if (!htFunctions.ContainsKey(sFunctionName))
			{
				// This function hasn't been called before, lets create a container for its data (named as
				// its key for simplicity)

				FunctionData fdNew = new FunctionData();
				fdNew.bStarted = true;
				fdNew.dtStarted = dtNow;
				fdNew.tsCumulated = TimeSpan.FromMilliseconds(0.0);
				htFunctions.PutValue(sFunctionName, fdNew);
			}
			else
			{
				// This funciton has already been started in the past, so we need to reset its key, and 
				// prepare its key for another run, by altering its DateTime start value to DateTime.Now.
				FunctionData fdOld = htFunctions.GetValue(sFunctionName);
				// A restart only moves the start time; earlier cumulated time and call count are
				// kept.
				fdOld.bStarted = true;
				fdOld.dtStarted = dtNow;
				htFunctions.PutValue(sFunctionName, fdOld);
			}
		}


		/// <summary>Stop the Log, finish the calculations and store the result, and
		/// mark the log as finished</summary>
		/// <param name="sFunctionName">The descriptive name of the function to either add to existing call 
		/// time, or create a new entry.</param>
		public static void End(string sFunctionName)
		{
			DateTime dtNow = DateTime.Now; 

			// An End without a prior Start gets a fresh entry starting at DateTime.MinValue, so it
			// takes the 1 ms branch and is then stored.
			FunctionData fd = htFunctions.GetValue(sFunctionName);
			fd.bStarted = false;
			TimeSpan ts = dtNow - fd.dtStarted;
			// Only spans under one hour are added; longer ones add 1 ms instead, e.g. 2h 5m counts
			// as 1 ms.
			if ((ts.Hours == 0) && (ts.Days == 0))
			{
				fd.tsCumulated += ts;
			}
			else
			{
				fd.tsCumulated += TimeSpan.FromMilliseconds(1);	// Day Light Savings/PC Clock/Sync mucks up our dates sometimes
			}
			// Calls are counted on End, so a Start with no End is not counted.
			fd.nTimesCalled++;
			htFunctions.PutValue(sFunctionName, fd);
			bStarted = false;
		}
	}

	/// <summary>public class ClassTimerHashTable wraps the Hashtable standard used in .Net, does
	/// not offer much extra value over the hashtable, except for singleton use.</summary>
	public class ClassTimerHashTable
	{
		public Hashtable htData = new Hashtable();

		private ArrayList arKeys = new ArrayList();

		public ClassTimerHashTable()
		{
		}

		public void PutValue(string sKey, FunctionData fd)
		{
			fd.sFunction = sKey;
			// Hashtable.Add throws on an existing key, so it is removed first; arKeys gets each
			// key once, in first-insert order.
			if (htData.ContainsKey(sKey)) 
			{
				htData.Remove(sKey);
			}
			else
			{
				arKeys.Add(sKey);
			}
			htData.Add(sKey, fd);
		}

		/// <summary>
		/// A missing key returns a new object that is not stored; changes to it are kept only if
		/// passed to PutValue.
		/// </summary>
		public FunctionData GetValue(string sKey)
		{
			if (htData.ContainsKey(sKey))
				return (FunctionData) htData[sKey];
			else
				return new FunctionData();
		}

		public bool ContainsKey(string sKey)
		{
			return htData.ContainsKey(sKey);
		}
	}
}
