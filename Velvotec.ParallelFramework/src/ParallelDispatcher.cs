/*
 * Queues one thread-pool task per collection item, and all of them share one state object. Each
 * task raises the inherited static counter before it runs and lowers it through endTask when done,
 * so blockWhileTasksRunning returns once the batch finishes.
 */
using System.Collections;

namespace Velvotec.ParallelFramework
{
	public class ParallelDispatcher : ParallelTaskManager
	{
		protected ParallelDispatcher() {}
		public static void dispatch(IEnumerable _collection, ParallelState _state, ParallelTask.TaskItemRunnerDelegate _runner, ParallelTask.TaskCallbackDelegate _callback)
		{
			ParallelTask.TaskParentCallback myParentCallback = new ParallelTask.TaskParentCallback(endTask);
			ParallelTask newTask;
			foreach(object item in _collection)
			{
				newTask = new ParallelTask(_runner, _state, item, myParentCallback, _callback);
				incrementTaskCounter();
				if(!newTask.run())
				{
					// Undoes this item's count so that waiters are not left blocked by it; items
					// queued before this one keep running.
					decrementTaskCounter();
					throw new TaskFailedToRunException(newTask);
				}
			}
		}
		public static void dispatch(IEnumerable _collection, ParallelState _state, ParallelTask.TaskItemRunnerDelegate _runner)
		{
			dispatch(_collection, _state, _runner, null);
		}
		private static void endTask(ParallelState _state)
		{
			decrementTaskCounter();
		}
	}
}
