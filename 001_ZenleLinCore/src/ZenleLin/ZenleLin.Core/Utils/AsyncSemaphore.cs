/*
 * An async semaphore that starts with no permits. Release either completes the oldest queued
 * waiter with true or, if none is waiting, banks a permit that the next WaitAsync takes at once.
 * Waiters are served in FIFO order under a lock on the queue. A positive timeout starts a
 * background delay that removes its waiter and completes it with false if Release has not reached
 * it first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenleLin.Core.Utils
{
    public class AsyncSemaphore
    {
        private readonly Queue<TaskCompletionSource<bool>> _queueWaiters = new Queue<TaskCompletionSource<bool>>();
        /// <summary>
        /// Only grows while the queue is empty, so it is never positive while waiters exist.
        /// </summary>
        private int _releaseCount;

        public AsyncSemaphore()
        {

        }

        public Task WaitAsync()
        {
            // A timeout of zero means the task completes only through Release.
            return WaitAsync(0);
        }

        private void SetTimeoutThread(int ms, TaskCompletionSource<bool> waiter)
        {
            Task.Run(async () =>
                {
                    await Task.Delay(ms);
                    TaskCompletionSource<bool> toRelease = null;

                    lock (_queueWaiters)
                    {
                        if (_queueWaiters.Contains(waiter))
                        {
                            toRelease = waiter;
                            // Queue has no remove-by-item, so it is rebuilt without this waiter,
                            // keeping the others' order.
                            var remaining = _queueWaiters.ToArray();
                            _queueWaiters.Clear();
                            foreach (var item in remaining)
                            {
                                if (item != waiter)
                                {
                                    _queueWaiters.Enqueue(item);
                                }
                            }
                        }
                    }

                    // Completed outside the lock so continuations do not run while it is held.
                    if (toRelease != null)
                    {
                        toRelease.SetResult(false);
                    }
                });
     
        }

        public Task WaitAsync(int ms)
        {
            lock (_queueWaiters)
            {
                if (_releaseCount > 0)
                {
                    _releaseCount--;
                    return Task.FromResult(true);
                }
                var waiter = new TaskCompletionSource<bool>();
                _queueWaiters.Enqueue(waiter);
                // Zero or negative timeouts start no timer.
                if (ms > 0)
                {
                    this.SetTimeoutThread(ms, waiter);
                }
                return waiter.Task;
            }
        }


        public void Release()
        {
            TaskCompletionSource<bool> toRelease = null;
            lock (_queueWaiters)
            {
                if (_queueWaiters.Count > 0)
                {
                    toRelease = _queueWaiters.Dequeue();
                }
                else
                {
                    _releaseCount++;
                }
            }

            // Completed outside the lock, as in the timeout path.
            if (toRelease != null)
            {
                toRelease.SetResult(true);
            }
        }

    }
}
