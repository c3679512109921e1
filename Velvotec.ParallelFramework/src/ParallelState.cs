/*
 * Holds what concurrent tasks share: the base class records a task's exception, and the subclass
 * adds a synchronized hashtable of named values that pool threads can read and write.
 */
using System;
using System.Collections;

namespace Velvotec.ParallelFramework
{
	public class ParallelState
	{
		/// <summary>
		/// Set by any task whose runner throws; with shared state, a later failure overwrites an
		/// earlier one.
		/// </summary>
		public Exception taskException;
		public bool taskExceptionOccurred()
		{
			return !(taskException == null);
		}
	}
	public class PropertybagState : ParallelState
	{
		private Hashtable propertyBag = Hashtable.Synchronized(new Hashtable());

		public void setProperty(string _key, object _value)
		{
			propertyBag[_key] = _value;
		}
		public object getProperty(string _key)
		{
			return propertyBag[_key];
		}
		public bool getPropertyBool(string _key)
		{
			// The bool and int getters throw when the key is missing, since null cannot be
			// unboxed; getPropertyString returns null instead.
			return (bool)propertyBag[_key];
		}
		public int getPropertyInt(string _key)
		{
			return (int)propertyBag[_key];
		}
		public string getPropertyString(string _key)
		{
			return (string)propertyBag[_key];
		}
	}
}
