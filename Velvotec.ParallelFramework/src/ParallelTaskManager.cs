/*
 * Tracks how many tasks are in flight across the dispatcher and the pool. It keeps one static
 * counter under a lock and a manual-reset event that is set when the count reaches zero, so
 * callers can block until all work finishes.
 */
using System.Threading;

namespace Velvotec.ParallelFramework
{
	public abstract class ParallelTaskManager
	{
		protected static object countLock;
		protected static int tasksInProcess;
		protected static EventWaitHandle whileRunningBlocker;

		static ParallelTaskManager()
		{
			// Starts signalled, so waiting with no tasks returns at once.
			whileRunningBlocker = new EventWaitHandle(true, EventResetMode.ManualReset);
			countLock = new object();
		}
		protected static void incrementTaskCounter()
		{
			lock(countLock)
			{
				tasksInProcess++;
				// Only the change from 0 to 1 resets the event, and only the change from 1 to 0
				// sets it.
				if(tasksInProcess == 1)
				{
					whileRunningBlocker.Reset();
				}
			}
		}
		protected static void decrementTaskCounter()
		{
			lock(countLock)
			{
				tasksInProcess--;
				if(tasksInProcess == 0)
				{
					whileRunningBlocker.Set();
				}
			}
		}
		public static void blockWhileTasksRunning()
		{
			whileRunningBlocker.WaitOne();
		}
		public static int getRunningTasksCount() { return tasksInProcess; }
	}
}
