/*
 * Wraps one unit of work for the .NET thread pool: either a plain runner, or an item runner with
 * its item, plus an optional user callback and an internal parent callback the managers use for
 * counting. run queues the task. On a pool thread the runner executes, and any exception is stored
 * in the state rather than propagated. The user callback fires next, then the parent callback.
 */
using System;
using System.Threading;

namespace Velvotec.ParallelFramework
{
	public class TaskFailedToRunException : Exception
	{
		public ParallelTask task;
		public TaskFailedToRunException(ParallelTask _task) :
			base("Unable to run the task because of an Out Of Memory error on the threadpool")
		{
			task = _task;
		}
	}
	public class ParallelTask
	{
		public delegate void TaskCallbackDelegate(ParallelState _state);
		public delegate void TaskItemRunnerDelegate(ParallelState _state, object _item);
		public delegate void TaskRunnerDelegate(ParallelState _state);
		internal delegate void TaskParentCallback(ParallelState _state);
		private ParallelState state;
		private TaskCallbackDelegate callback;
		private TaskRunnerDelegate runner;
		private TaskItemRunnerDelegate itemRunner;
		private TaskParentCallback parentCallback;
		private object item;

		public ParallelTask(TaskRunnerDelegate _runner, TaskCallbackDelegate _callback, ParallelState _state)
		{
			state = _state;
			runner = _runner;
			callback = _callback;
			if(runner == null)
			{
				throw new ArgumentNullException("_runner");
			}
		}
		public ParallelTask(TaskRunnerDelegate _runner, ParallelState _state) : this(_runner, null, _state) {}

		/// <summary>
		/// Used by the dispatcher; a null item is accepted and passed through to the item runner.
		/// </summary>
		internal ParallelTask(TaskItemRunnerDelegate _runner, ParallelState _state, object _item, TaskParentCallback _parrentCallback, TaskCallbackDelegate _callback)
		{
			state = _state;
			itemRunner = _runner;
			callback = _callback;
			parentCallback = _parrentCallback;
			item = _item;
			if(itemRunner == null)
			{
				throw new ArgumentNullException("_runner");
			}
		}
		internal ParallelTask(TaskItemRunnerDelegate _runner, ParallelState _state, object _item, TaskParentCallback _parrentCallback) : this(_runner, _state, _item, _parrentCallback, null) {}
		internal ParallelTask(TaskItemRunnerDelegate _runner, ParallelState _state, object _item) : this(_runner, _state, _item, null, null) {}

		public bool run()
		{
			try
			{
				// Returns false only when queuing itself throws; the work's own exceptions appear
				// later in the state.
				ThreadPool.QueueUserWorkItem(new WaitCallback(threadpoolCallback), this);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}
		private void threadpoolCallback(object _task)
		{
			ParallelTask task = (ParallelTask)_task;
			try
			{
				if(runner != null)
				{
					task.runner(task.state);
				}
				else
				{
					task.itemRunner(task.state, task.item);
				}
			}
			catch(Exception e)
			{
				// Catching here means the callbacks below still run after a failed runner, so the
				// counters still drop.
				task.state.taskException = e;
			}
			if(task.callback != null)
			{
				task.callback(task.state);
			}
			// Runs last, so the counter drops only after the user callback has seen the state.
			if(task.parentCallback != null)
			{
				task.parentCallback(task.state);
			}
		}
		/// <summary>
		/// Lets the pool attach its own completion hook to tasks built through the public
		/// constructors.
		/// </summary>
		internal void setParentCallback(TaskParentCallback _callback)
		{
			parentCallback = _callback;
		}
	}
}
