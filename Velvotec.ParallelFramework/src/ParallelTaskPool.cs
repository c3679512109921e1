/*
 * Throttles tasks through one dedicated thread. runTask counts a task and enqueues it. The handler
 * thread dequeues it, waits on a semaphore sized at twice the pool's maximum worker threads, and
 * then queues it to the thread pool. Each completion releases a semaphore slot and lowers the
 * shared counter, and an event tells the handler when the queue has items.
 */
using System.Collections.Generic;
using System.Threading;
using System.Collections;

namespace Velvotec.ParallelFramework
{
	public class ParallelTaskPool : ParallelTaskManager
	{
		private static Semaphore poolLimiter;
		private static EventWaitHandle emptyQueueBlocker;
		private static Thread queueRunner;
		private static Queue<ParallelTask> queue;

		static ParallelTaskPool()
		{
			emptyQueueBlocker = new EventWaitHandle(false, EventResetMode.ManualReset);
			int workerCount, iocpCount;
			ThreadPool.GetMaxThreads(out workerCount, out iocpCount);
			// For example, if the pool allows 8 worker threads, up to 16 tasks may be outstanding
			// at once.
			workerCount *= 2;
			poolLimiter =  new Semaphore(workerCount, workerCount);
			queue = new Queue<ParallelTask>(workerCount);
			queueRunner = new Thread(new ThreadStart(queueHandler));
			queueRunner.IsBackground = true;
			queueRunner.Start();
		}
		protected ParallelTaskPool() {}
		private static void queueHandler()
		{
			while(emptyQueueBlocker.WaitOne())
			{
				ParallelTask task; 
				lock(queue)
				{
					task = queue.Dequeue();
				}
				// Blocks while the limit is reached; endTask returns the slot.
				poolLimiter.WaitOne();
				if(!task.run()){ throw new TaskFailedToRunException(task); }
				lock(queue)
				{
					if(queue.Count == 0)
					{
						// Reset inside the lock so that a concurrent Set from runTask is not lost;
						// the handler becomes a background thread again, so an idle queue does not
						// keep the process alive.
						emptyQueueBlocker.Reset();
						queueRunner.IsBackground = true;
					}
				}
			}
		}
		public static void runTask(ParallelTask _task)
		{
			// Replaces any parent callback, so completion always reaches this pool's endTask.
			_task.setParentCallback(new ParallelTask.TaskParentCallback(endTask));
			incrementTaskCounter();
			lock(queue)
			{
				// Keeps the process alive while queued work exists; set inside the lock so the
				// handler, finding the queue empty, cannot turn it back before the enqueue.
				queueRunner.IsBackground = false;
				queue.Enqueue(_task);
				emptyQueueBlocker.Set();
			}
		}
		private static void endTask(ParallelState _state)
		{
			poolLimiter.Release();
			decrementTaskCounter();
		}
	}
}
