/*
 * Tests the dispatcher, task pool and property bag state of Velvotec.ParallelFramework directly,
 * without the window. dispatch runs a runner per item and an optional callback, and
 * ParallelTaskManager.blockWhileTasksRunning waits for them. An exception thrown by a runner is
 * kept on the shared ParallelState.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Velvotec.ParallelFramework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ACHparser.Tests
{
    public class ParallelFrameworkTests
    {
        [Fact]
        public void DispatchRunsEveryItemAndBlocksUntilAllAreDone()
        {
            // Each slot counts the runs of its own item, so every slot must end at 1 and the
            // callback count must equal the item count.
            int[] seen = new int[50];
            int callbacks = 0;
            ParallelState state = new ParallelState();
            List<int> items = new List<int>();
            for (int i = 0; i < seen.Length; i++) items.Add(i);

            ParallelDispatcher.dispatch(items, state,
                delegate(ParallelState s, object item) { Thread.Sleep(5); Interlocked.Increment(ref seen[(int)item]); },
                delegate(ParallelState s) { Interlocked.Increment(ref callbacks); });
            ParallelTaskManager.blockWhileTasksRunning();

            Assert.All(seen, n => Assert.Equal(1, n));
            Assert.Equal(seen.Length, callbacks);
            Assert.Equal(0, ParallelTaskManager.getRunningTasksCount());
            Assert.False(state.taskExceptionOccurred());
        }

        [Fact]
        public void RunnerExceptionIsKeptOnStateWhileOtherItemsRun()
        {
            int done = 0;
            ParallelState state = new ParallelState();
            // Item 2 throws, yet the other three still finish and the exception stays readable on
            // the state after the wait. No callback is passed here.
            ParallelDispatcher.dispatch(new object[] { 1, 2, 3, 4 }, state,
                delegate(ParallelState s, object item)
                {
                    if ((int)item == 2) throw new InvalidOperationException("bad item");
                    Interlocked.Increment(ref done);
                });
            ParallelTaskManager.blockWhileTasksRunning();

            Assert.Equal(3, done);
            Assert.True(state.taskExceptionOccurred());
            Assert.Equal("bad item", state.taskException.Message);
        }

        [Fact]
        public void TasksFillingOneSharedBagAtOnceKeepEveryProperty()
        {
            PropertybagState state = new PropertybagState();
            // The barrier holds both runners until each has arrived, so their writes to the same
            // bag overlap. Keys such as 0-5 and 1-5 keep the two sets apart.
            Barrier start = new Barrier(2);
            CountdownEvent done = new CountdownEvent(2);

            ParallelDispatcher.dispatch(new object[] { 0, 1 }, state,
                delegate(ParallelState s, object item)
                {
                    start.SignalAndWait();
                    for (int i = 0; i < 100000; i++) ((PropertybagState)s).setProperty(item + "-" + i, i);
                },
                delegate(ParallelState s) { done.Signal(); });

            // Waits up to 30 seconds for both callbacks before checking all 200000 keys.
            Assert.True(done.Wait(30000));
            for (int item = 0; item < 2; item++)
            {
                for (int i = 0; i < 100000; i++) Assert.Equal(i, state.getProperty(item + "-" + i));
            }
        }

        [Fact]
        public void TaskPoolRunsQueuedTasksAndCountReturnsToZero()
        {
            int ran = 0;
            PropertybagState state = new PropertybagState();
            for (int i = 0; i < 10; i++)
            {
                ParallelTaskPool.runTask(new ParallelTask(delegate(ParallelState s) { Interlocked.Increment(ref ran); }, state));
            }
            ParallelTaskManager.blockWhileTasksRunning();

            Assert.Equal(10, ran);
            Assert.Equal(0, ParallelTaskManager.getRunningTasksCount());
        }
    }
}
